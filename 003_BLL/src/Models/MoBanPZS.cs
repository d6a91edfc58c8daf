/*
 * Thin business-layer facade over IMoBanPZ: each method creates a fresh IMoBanPZ and returns its
 * result unchanged, keeping no state between calls. Lookups go by number, BiaoGeDM or BiaoGeMC.
 * List queries filter by EmSQLX and one or two EmWJLX values. Null or empty results are whatever
 * IMoBanPZ returns.
 */
using System.Collections.Generic;
using Model;
using DAL;
namespace BLL.Models
{
    /// <summary>
    /// 模板配置实体集合类
    /// </summary>
    public class MoBanPZS
    {
        /// <summary>
        /// 根据编号查询模板配置类
        /// </summary>
        /// <param name="MoBanBH">编号</param>
        /// <returns>模板配置类</returns>
        public MoBanPZ GetMoBanPZ(long MoBanBH)
        {
            // A new IMoBanPZ for every call means there is no shared instance to coordinate
            // between callers.
            IMoBanPZ ipz = new IMoBanPZ();
            return ipz.GetMoBanPZ(MoBanBH);
        }
        /// <summary>
        /// 根据表格代码查询模板配置类
        /// </summary>
        /// <param name="BiaoGeDM">表格代码</param>
        /// <returns>模板配置类</returns>
        public MoBanPZ GetMoBanPZ(string BiaoGeDM)
        {
            // The overload is chosen by argument type: a string selects this BiaoGeDM lookup, and
            // a long selects the numeric one above.
            IMoBanPZ ipz = new IMoBanPZ();
            return ipz.GetMoBanPZ(BiaoGeDM);
        }
        /// <summary>
        /// 获取全部模板列表
        /// </summary>
        public List<MoBanPZ> GetAllMoBanPZ()
        {
            IMoBanPZ ipz = new IMoBanPZ();
            return ipz.GetAllMoBanPZ();
        }
        /// <summary>
        /// 获取全部模板列表 中间文件
        /// </summary>
        public List<MoBanPZ> GetMoBanIntermediateFiles(EmSQLX mbSQLX)
        {
            IMoBanPZ ipz = new IMoBanPZ();
            return ipz.GetMoBanIntermediateFiles(mbSQLX);
        }
        /// <summary>
        /// 获取全部模板列表（主要文件）
        /// </summary>
        public List<MoBanPZ> GetMoBanFiles(EmSQLX mbSQLX, EmWJLX mbWJLX)
        {
            IMoBanPZ ipz = new IMoBanPZ();
            return ipz.GetMoBanFiles(mbSQLX, mbWJLX);
        }
        /// <summary>
        /// 获取全部模板列表（主要文件，包括PCT）
        /// </summary>
        public List<MoBanPZ> GetMoBanFiles(EmSQLX mbSQLX, EmWJLX mbWJLX1, EmWJLX mbWJLX2)
        {
            IMoBanPZ ipz = new IMoBanPZ();
            // Both EmWJLX values are passed through unchanged; how they combine is decided inside
            // IMoBanPZ.
            return ipz.GetMoBanFiles(mbSQLX, mbWJLX1, mbWJLX2);
        }

        /// <summary>
        /// 根据表格名称查询模板配置类
        /// </summary>
        /// <param name="BiaoGeMC">表格名称</param>
        /// <returns>模板配置类</returns>
        public MoBanPZ GetMoBanPZByName(string BiaoGeMC)
        {
            IMoBanPZ ipz = new IMoBanPZ();
            return ipz.GetMoBanPZByName(BiaoGeMC);
        }

        /// <summary>
        /// 根据表格代码查询表格名称
        /// </summary>
        /// <param name="BiaoGeDM">表格代码</param>
        /// <returns>表格名称</returns>
        public string GetMoBanBiaoGeMC(string BiaoGeDM)
        {
            IMoBanPZ ipz = new IMoBanPZ();
            // Returns only the name string, not the whole MoBanPZ.
            return ipz.GetMoBanBiaoGeMC(BiaoGeDM);
        }
    }
}
