/*
 * Looks up template settings in DZSQ_KHD_MOBANPZ. Every query starts from the one Select column
 * list, appends its own WHERE or ORDER BY, and turns each row into a MoBanPZ through Map, so a new
 * column has to be added in both places.
 */
using System.Collections.Generic;
using System.Data;
using Model;

namespace DAL
{
    /// <summary>
    /// 模板配置（DZSQ_KHD_MOBANPZ）
    /// </summary>
    public class IMoBanPZ
    {
        /// <summary>
        /// The trailing space lets each method append its clause directly.
        /// </summary>
        private const string Select = "SELECT MOBANBH, BIAOGEDM, BIAOGEMC, SHENQINGLX, WENJIANLX FROM DZSQ_KHD_MOBANPZ ";

        private static MoBanPZ Map(DataRow r)
        {
            MoBanPZ m = new MoBanPZ();
            m.MoBanBH = DbHelper.Int(r["MOBANBH"]);
            m.BiaoGeDM = DbHelper.Text(r["BIAOGEDM"]);
            m.BiaoGeMC = DbHelper.Text(r["BIAOGEMC"]);
            // The stored numbers are cast to EmSQLX and EmWJLX without a check, so a value with no
            // matching enum member still comes through as that number.
            m.ShenQingLX = (EmSQLX)DbHelper.Int(r["SHENQINGLX"]);
            m.WenJianLX = (EmWJLX)DbHelper.Int(r["WENJIANLX"]);
            return m;
        }

        /// <summary>按模板编号</summary>
        public MoBanPZ GetMoBanPZ(long MoBanBH)
        {
            // The cast is unchecked by default and keeps only the low 32 bits, so a template
            // number outside int range matches a different number or none.
            return DbHelper.First(Map, Select + "WHERE MOBANBH = ?", (int)MoBanBH);
        }

        /// <summary>按表格代码</summary>
        public MoBanPZ GetMoBanPZ(string BiaoGeDM)
        {
            return DbHelper.First(Map, Select + "WHERE BIAOGEDM = ?", BiaoGeDM);
        }

        /// <summary>全部模板</summary>
        public List<MoBanPZ> GetAllMoBanPZ()
        {
            return DbHelper.List(Map, Select + "ORDER BY BIAOGEDM");
        }

        /// <summary>一种申请类型的中间文件</summary>
        public List<MoBanPZ> GetMoBanIntermediateFiles(EmSQLX mbSQLX)
        {
            return DbHelper.List(Map, Select + "WHERE SHENQINGLX = ? AND WENJIANLX = ? ORDER BY BIAOGEDM", mbSQLX, EmWJLX.ZhongJianWJ);
        }

        /// <summary>一种申请类型、一种文件类型的模板</summary>
        public List<MoBanPZ> GetMoBanFiles(EmSQLX mbSQLX, EmWJLX mbWJLX)
        {
            return DbHelper.List(Map, Select + "WHERE SHENQINGLX = ? AND WENJIANLX = ? ORDER BY BIAOGEDM", mbSQLX, mbWJLX);
        }

        /// <summary>一种申请类型、两种文件类型的模板</summary>
        public List<MoBanPZ> GetMoBanFiles(EmSQLX mbSQLX, EmWJLX mbWJLX1, EmWJLX mbWJLX2)
        {
            return DbHelper.List(Map, Select + "WHERE SHENQINGLX = ? AND WENJIANLX IN (?, ?) ORDER BY BIAOGEDM", mbSQLX, mbWJLX1, mbWJLX2);
        }

        /// <summary>按表格名称</summary>
        public MoBanPZ GetMoBanPZByName(string BiaoGeMC)
        {
            return DbHelper.First(Map, Select + "WHERE BIAOGEMC = ?", BiaoGeMC);
        }

        /// <summary>表格代码对应的表格名称，没有时为 ""</summary>
        public string GetMoBanBiaoGeMC(string BiaoGeDM)
        {
            MoBanPZ m = GetMoBanPZ(BiaoGeDM);
            // A missing code gives the same empty string as a template whose name is empty.
            return m == null ? "" : m.BiaoGeMC;
        }
    }
}
