/*
 * Runs once without showing a window. It finds the client database path in the registry and writes
 * an embedded database file to a local folder. Then, in one transaction, it replaces the rows of
 * two tables in the client database with the rows of the same tables in the extracted file. Main
 * turns the result into a marker file beside the executable: an empty .ok file on success, or an
 * .err file holding the error text.
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Data.OleDb;
using Microsoft.Win32;

namespace updateDataBase
{
    static class Program
    {
        //数据集，用于填充
        private static DataSet dsNew = null;
        /// <summary>
        /// Both the file name and the Jet SQL path are appended directly to this, so the trailing
        /// backslash is required.
        /// </summary>
        private static string tempPath = @"C:\updateDataBase\";
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // An empty string means success; a returned message or a caught exception's text makes
            // it non-empty.
            string strRet = "";
            try
            {
                strRet = updateDataBase();
            }
            catch (Exception ex)
            {
                strRet = ex.Message;
            }
            finally
            {
                // The outcome is reported only through these two marker files.
                if (strRet == "")
                    System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + @"\updateDataBase.ok", "");
                else
                    System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + @"\updateDataBase.err", strRet);
            }
        }

        private static string updateDataBase()
        {
            try
            {
                string data = "";
                RegistryKey softkey = Registry.LocalMachine;
                // Only a missing Data value returns early. If the subkey itself is missing, data
                // stays empty, and the failure appears when the connection is opened.
                RegistryKey subsoft = softkey.OpenSubKey(@"SOFTWARE\brasatix\CPC客户端");
                if (subsoft != null)
                {
                    object objValue = subsoft.GetValue("Data");
                    if (objValue != null)
                    {
                        data = objValue.ToString();
                    }
                    else
                        return ("没有找到客户端数据库安装路径");
                }
                if (!System.IO.Directory.Exists(tempPath))
                    System.IO.Directory.CreateDirectory(tempPath);
                // The base name must match the name of the embedded resources file, or GetObject
                // in releaseFiles finds nothing.
                ResourceManager rm = new ResourceManager("updateDataBase.Resource1", Assembly.GetExecutingAssembly());
                releaseFiles( rm);
                ExecuteSql objCpmsOld = new ExecuteSql(GetConnectionStringOld(data));
                // One transaction covers all four statements, so a rollback leaves both tables as
                // they were. The connection stays open until commit or rollback.
                OleDbTransaction transOld = objCpmsOld.CreateTransaction();
                String strSql = "delete from DZSQ_KHD_MOBANPZ";
                // RunTransactionSQL takes a plain array and iterates it, so an empty array is
                // passed rather than null.
                OleDbParameter[] p = {};
                if (-1 == objCpmsOld.RunTransactionSQL(strSql, p, transOld))
                {
                    objCpmsOld.RollbackTransaction(transOld);
                    return "数据库模板配置表删除失败";
                }
                // Jet reads from another database file written as path.[table] in FROM. The INSERT
                // has no column list, so the columns of the two tables are matched by position.
                strSql = "insert into DZSQ_KHD_MOBANPZ SELECT * FROM  " + tempPath + "cpmsNew.mdb." + "[DZSQ_KHD_MOBANPZ]";
                if (-1 == objCpmsOld.RunTransactionSQL(strSql, p, transOld))
                {
                    objCpmsOld.RollbackTransaction(transOld);
                    return "据库模板配置表更新失败";
                }
                // Each table is emptied before its insert, so the result is a full replacement
                // rather than a merge.
                strSql = "delete from DZSQ_KHD_GJDQPZB";
                if (-1 == objCpmsOld.RunTransactionSQL(strSql, p, transOld))
                {
                    objCpmsOld.RollbackTransaction(transOld);
                    return "数据库国家配置表删除失败";
                }
                strSql = "insert into DZSQ_KHD_GJDQPZB SELECT * FROM " + tempPath + "cpmsNew.mdb." + "[DZSQ_KHD_GJDQPZB]";
                if (-1 == objCpmsOld.RunTransactionSQL(strSql, p, transOld))
                {
                    objCpmsOld.RollbackTransaction(transOld);
                    return "数据库国家配置表更新失败";
                }
                // Commits both tables' changes together and closes the connection.
                objCpmsOld.CommitTransaction(transOld);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "";
        }

        private static void releaseFiles(ResourceManager rm)
        {
            // The resource is expected to be a byte array. If it is missing, mdbBytes is null and
            // the Write call throws.
            byte[] mdbBytes = rm.GetObject("cpmsNew") as byte[];
            string strMdbFile = tempPath + "cpmsNew.mdb";
            // FileMode.Create overwrites any existing copy left in the folder.
            System.IO.FileStream fs = new System.IO.FileStream(strMdbFile, System.IO.FileMode.Create);
            fs.Write(mdbBytes, 0, mdbBytes.Length);
            fs.Close();
            fs.Dispose();
        }

        #region "获取新旧mdb连接字符串"
        /// <summary>
        /// 根据文件路径取得旧数据库连接字符串
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetConnectionStringOld(string path)
        {
            // Jet 4.0 provider with a database password; path is the registry value as read.
            string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Jet OleDb:DataBase Password='YOUR_DB_PASSWORD'";
            return strConn;
        }

        /// <summary>
        /// 根据文件路径取得新数据库连接字符串
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetConnectionStringNew(string path)
        {
            // Same provider, with an empty database password.
            string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Jet OleDb:DataBase Password=''";
            return strConn;
        }
        #endregion
    }
}
