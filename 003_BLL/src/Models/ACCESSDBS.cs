/*
 * Passes through the path returned by ACCESSDB.GetAcessPath unchanged.
 */
using DAL;

namespace BLL.Models
{
    public class ACCESSDBS
    {
        ///<summary>
        /// 从数据库读取配置文件路径
        ///</summary>
        public static string GetAccessPath()
        {
            return ACCESSDB.GetAcessPath();
        }
    }
}
