/*
 * Shared helpers for the tests: locating the repository root, making unique temp directories,
 * building a client database from database/cpms.sql and running single statements over OLE DB.
 * They also set the registry path value and launch programs under Mono. Test parallelization is
 * disabled for the assembly because tests change the same registry value and the process-wide
 * DS20_CERT_DIR variable.
 */
using System;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// 测试辅助：客户端数据库、注册表路径、临时目录、启动程序
    /// </summary>
    static class TestDb
    {
        /// <summary>测试程序集所在目录</summary>
        public static string Bin { get { return Path.GetDirectoryName(typeof(TestDb).Assembly.Location); } }

        /// <summary>仓库根目录（含 database/cpms.sql）</summary>
        public static string Root
        {
            get
            {
                // Walks up from the test binaries one parent at a time until a directory holding
                // database/cpms.sql is found.
                string dir = Bin;
                while (!File.Exists(Path.Combine(dir, "database", "cpms.sql"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        public static string TempDir()
        {
            // Format "N" gives 32 hex digits without dashes, so every call yields a new, empty
            // directory.
            string dir = Path.Combine(Path.GetTempPath(), "cpms-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string ConnectionString(string path)
        {
            // The path is inserted unquoted into the connection string.
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Jet OleDb:DataBase Password=''";
        }

        /// <summary>按 database/cpms.sql 新建客户端数据库</summary>
        public static string Create(string path)
        {
            // Writes an empty file at the path before the first connection, truncating any
            // existing file there.
            File.WriteAllBytes(path, new byte[0]);
            string script = File.ReadAllText(Path.Combine(Root, "database", "cpms.sql"));
            // Splitting on ';' treats every semicolon as a statement end, including one inside a
            // string literal.
            foreach (string statement in script.Split(';'))
            {
                // Drops only lines that start with "--"; a comment after code on the same line is
                // kept, and pieces that are empty after this are skipped.
                string sql = string.Join("\n", Array.FindAll(statement.Split('\n'), l => !l.TrimStart().StartsWith("--")));
                if (sql.Trim() != "") Execute(path, sql);
            }
            return path;
        }

        public static object Execute(string path, string sql, params object[] values)
        {
            // Each call opens and disposes its own connection, so no connection stays open between
            // statements.
            using (OleDbConnection conn = new OleDbConnection(ConnectionString(path)))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                // Values bind to the '?' placeholders by position, in the order given.
                foreach (object v in values) cmd.Parameters.Add(new OleDbParameter("?", v));
                // A statement starting with SELECT (case-insensitive, leading space ignored)
                // returns its first column of the first row; any other statement returns the
                // affected-row count boxed as an int.
                return sql.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase) ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery();
            }
        }

        /// <summary>每个失败的查询（ExecuteSql 的受保护方法）之后，同一实例的 count 还能再打开连接</summary>
        public static void EachFailureClosesTheConnection(Func<int> count, params Action[] failing)
        {
            foreach (Action query in failing)
            {
                // Any exception type counts; the check that follows it is that count can still
                // open a connection.
                Assert.ThrowsAny<Exception>(query);
                Assert.Equal(0, count());
            }
        }

        /// <summary>设置（或删除）注册表中客户端数据库的路径 Data</summary>
        public static void SetDataPath(string path)
        {
            // Opens the key under HKEY_LOCAL_MACHINE, creating it if absent, so writing needs
            // rights on that hive.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\brasatix\CPC客户端"))
            {
                // With throwOnMissingValue false, deleting a value that isn't there does nothing.
                if (path == null) key.DeleteValue("Data", false);
                else key.SetValue("Data", path);
            }
        }

        /// <summary>用 Mono 启动程序，返回标准输出（certDir：签名证书目录 DS20_CERT_DIR）</summary>
        public static string Run(string exe, string args, string workDir, string certDir = null)
        {
            // The exe path is quoted, and args are appended exactly as given.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = workDir
            };
            // MONO_IOMAP=all lets Mono resolve Windows-style paths, with backslashes and any
            // letter case, in the launched program.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (certDir != null) psi.EnvironmentVariables["DS20_CERT_DIR"] = certDir;
            using (Process p = Process.Start(psi))
            {
                // Reads all output before waiting, so a child that fills the pipe cannot block
                // while the test waits for it.
                string output = p.StandardOutput.ReadToEnd();
                // Waits up to 120000 ms (two minutes) and fails the test if the program is still
                // running.
                Assert.True(p.WaitForExit(120000), "程序未结束");
                return output;
            }
        }

        /// <summary>把程序及其依赖复制到新目录（.ok/.err 写在程序旁边）</summary>
        public static string CopyProgram(string exeName)
        {
            string dir = TempDir();
            string from = Bin;
            // Copies every .dll plus files named after the exe followed by a dot, such as
            // updateDataBase.exe and updateDataBase.exe.config.
            foreach (string f in Directory.GetFiles(from))
                if (f.EndsWith(".dll") || Path.GetFileName(f).StartsWith(Path.GetFileNameWithoutExtension(exeName) + "."))
                    File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            return Path.Combine(dir, exeName);
        }
    }
}
