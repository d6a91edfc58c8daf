/*
 * Runs the updateDataBase program as a separate process against a database whose path is stored in
 * the registry value Data. It checks that the country table and the template table hold only the
 * bundled rows afterwards. Success leaves an .ok file beside the exe, and failure leaves an .err
 * file with the message. A subclass also checks that updateDataBase's own ExecuteSql leaves the
 * connection reusable after each failing helper.
 */
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 005 updateDataBase：以进程启动，替换模板表和国家地区表
    /// </summary>
    public class UpdateDataBaseTests
    {
        [Fact]
        public void ReplacesBothTablesWithTheBundledRowsAndWritesOk()
        {
            string dir = TestDb.TempDir();
            string db = TestDb.Create(Path.Combine(dir, "cpms.mdb"));
            // Old rows in both tables that must be gone after the run.
            TestDb.Execute(db, "INSERT INTO DZSQ_KHD_GJDQPZB (GUOJIADM, GUOJIAMC) VALUES (?, ?)", "XX", "旧国家");
            TestDb.Execute(db, "INSERT INTO DZSQ_KHD_MOBANPZ (BIAOGEDM, BIAOGEMC) VALUES (?, ?)", "999999", "旧模板");
            TestDb.SetDataPath(db);
            // 程序的临时目录是固定的 C:\updateDataBase\，在这里是工作目录下的 C:/updateDataBase
            Directory.CreateDirectory(Path.Combine(dir, "C:", "updateDataBase"));
            // Each run gets its own copy, so an .ok or .err file from another test can't satisfy
            // these assertions.
            string exe = TestDb.CopyProgram("updateDataBase.exe");

            TestDb.Run(exe, "", dir);

            // The .ok marker beside the exe signals a completed run.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(exe), "updateDataBase.ok")));
            Assert.Equal(0, TestDb.Execute(db, "SELECT COUNT(*) FROM DZSQ_KHD_GJDQPZB WHERE GUOJIADM = 'XX'"));
            Assert.Equal(0, TestDb.Execute(db, "SELECT COUNT(*) FROM DZSQ_KHD_MOBANPZ WHERE BIAOGEDM = '999999'"));
            Assert.Equal("美国", TestDb.Execute(db, "SELECT GUOJIAMC FROM DZSQ_KHD_GJDQPZB WHERE GUOJIADM = 'US'"));
            Assert.Equal("权利要求书", TestDb.Execute(db, "SELECT BIAOGEMC FROM DZSQ_KHD_MOBANPZ WHERE BIAOGEDM = '100001'"));
            // The country table ends up with exactly 3 rows, the bundled set.
            Assert.Equal(3, TestDb.Execute(db, "SELECT COUNT(*) FROM DZSQ_KHD_GJDQPZB"));
        }

        private class Sql : updateDataBase.ExecuteSql
        {
            public Sql(string db) : base(TestDb.ConnectionString(db)) { }

            public void FailuresCloseTheConnection()
            {
                const string bad = "SELECT * FROM T_NONE";
                // Same checks as the offline updater's ExecuteSql: every action must throw, and
                // the count query must then reopen and return 0.
                TestDb.EachFailureClosesTheConnection(() => RunSqlExcuteScalar("SELECT COUNT(*) FROM DZSQ_KHD_MOBANPZ"), () => RunOleDbDataReader(bad), () => RunSql(bad, "t"),
                    () => RunSql("SELECT * FROM DZSQ_KHD_MOBANPZ", "t", 10, 0), () => Run(bad), () => RunExecuteScalar(bad), () => Run(bad, "t"), () => RunDataReader(bad));
            }
        }

        [Fact]
        public void AFailedQueryLeavesTheConnectionClosed()
        {
            new Sql(TestDb.Create(Path.Combine(TestDb.TempDir(), "cpms.mdb"))).FailuresCloseTheConnection();
        }

        [Fact]
        public void WithoutTheDataValueWritesErr()
        {
            string dir = TestDb.TempDir();
            // Removes the Data value, so the program has no database path to use.
            TestDb.SetDataPath(null);
            string exe = TestDb.CopyProgram("updateDataBase.exe");

            TestDb.Run(exe, "", dir);

            string err = Path.Combine(Path.GetDirectoryName(exe), "updateDataBase.err");
            // The .err file beside the exe carries the message about the missing install path.
            Assert.Contains("没有找到客户端数据库安装路径", File.ReadAllText(err));
        }
    }
}
