using Microsoft.Win32;

namespace DAL
{
    /// <summary>
    /// 客户端数据库的位置
    /// </summary>
    public class ACCESSDB
    {
        /// <summary>
        /// 注册表 HKLM\SOFTWARE\brasatix\CPC客户端 的 Data 值（与 updateDataBase 读取的相同），没有时为 ""
        /// </summary>
        public static string GetAcessPath()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\brasatix\CPC客户端"))
            {
                object value = key == null ? null : key.GetValue("Data");
                return value == null ? "" : value.ToString();
            }
        }
    }
}
