/*
 * Command-line wrapper for an offline upgrade: DataUpdate.Execute applies the upgrade XML to the
 * database, then updateDataBase refreshes the template table, and the exit code is 0 on success, 1
 * when arguments are missing and 2 on any exception.
 */
using System;
using System.IO;

namespace OffLineUpdateExample
{
    /// <summary>
    /// 离线升级示例：OffLineUpdateExample 升级XML 数据库 升级配置
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("用法: OffLineUpdateExample <update.xml> <cpms.mdb> <updatesipo.xml>");
                return 1;
            }
            // 主程序传入的是 Windows 路径（updateDataBase 在最后一个 \ 处取数据库所在目录）
            string db = Path.GetFullPath(args[1]).Replace('/', '\\');
            OffLineUpdate.DataUpdate update = new OffLineUpdate.DataUpdate();
            try
            {
                Console.WriteLine("执行升级脚本: " + update.Execute(args[0], db, args[2]));
                update.updateDataBase(db);
                Console.WriteLine("已用同目录下的 cpmsNew.mdb 更新模板配置表");
                return 0;
            }
            catch (Exception ex)
            {
                // Adds the inner exception's message when there is one.
                Console.WriteLine(ex.Message + (ex.InnerException != null ? " " + ex.InnerException.Message : ""));
                return 2;
            }
        }
    }
}
