/*
 * Tests the offline updater against a client database built fresh by TestDb in its own temp
 * directory. DataUpdate.Execute reads versioned SQL blocks from an update XML file and takes the
 * component version from a second XML file. It runs only the blocks newer than that version.
 * updateDataBase refreshes the template table from a bundled database placed beside the target. A
 * subclass reaches ExecuteSql's protected query helpers to check that each failure leaves the
 * connection reusable, and VersionHandler.CompareVersion is checked on its own.
 */
using System;
using System.IO;
using OffLineUpdate;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 004 OffLineUpdate：按版本执行升级脚本，刷新模板配置表
    /// </summary>
    public class OffLineUpdateTests
    {
        /// <summary>
        /// Registers component 's' and gives it version 3.0, the version every SqlData block in
        /// Blocks is compared against.
        /// </summary>
        private const string Config = "<config><register><application><component id='s' implement='SqlScriptExecutor'/></application></register>"
            + "<version><component id='s' version='3.0'/></version></config>";

        /// <summary>
        /// Only the 3.0.1 block is newer than 3.0. Its first statement creates DZSQ_KHD_GJDQPZB, a
        /// table the created database already has. The caller's lastSql becomes the block's final
        /// statement, so a test can pick a passing or a failing last step.
        /// </summary>
        private static string Blocks(string lastSql)
        {
            return "<UpdateSql><others>"
                + "<SqlData version='2.9'><sql>CREATE TABLE T_OLD (A TEXT(10))</sql></SqlData>"
                + "<SqlData version='3.0'><sql>CREATE TABLE T_SAME (A TEXT(10))</sql></SqlData>"
                + "<SqlData version='3.0.1'><sql>CREATE TABLE DZSQ_KHD_GJDQPZB (A TEXT(10))</sql>"
                + "<sql>CREATE TABLE T_NEW (A TEXT(10))</sql><sql>" + lastSql + "</sql></SqlData>"
                + "</others></UpdateSql>";
        }

        private static int Tables(string db, string name)
        {
            // Yields 1 when a table of that name exists and 0 when it does not.
            return (int)TestDb.Execute(db, "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = ?", name);
        }

        [Fact]
        public void ExecuteRunsOnlyNewerBlocksAndSkipsExistingTables()
        {
            string dir = TestDb.TempDir();
            string db = TestDb.Create(Path.Combine(dir, "cpms.mdb"));
            File.WriteAllText(Path.Combine(dir, "update.xml"), Blocks("INSERT INTO T_NEW (A) VALUES ('x')"));
            File.WriteAllText(Path.Combine(dir, "updatesipo.xml"), Config);

            Assert.True(new DataUpdate().Execute(Path.Combine(dir, "update.xml"), db, Path.Combine(dir, "updatesipo.xml")));

            // The 2.9 and 3.0 blocks are not newer than 3.0, so neither of their tables is
            // created.
            Assert.Equal(0, Tables(db, "T_OLD"));
            Assert.Equal(0, Tables(db, "T_SAME"));
            // T_NEW exists and holds the one inserted row, so the CREATE on an existing table did
            // not stop the rest of the 3.0.1 block.
            Assert.Equal(1, (int)TestDb.Execute(db, "SELECT COUNT(*) FROM T_NEW"));
        }

        [Fact]
        public void ExecuteStopsOnAFailingStatementAndReportsAMissingConfig()
        {
            string dir = TestDb.TempDir();
            string db = TestDb.Create(Path.Combine(dir, "cpms.mdb"));
            string update = Path.Combine(dir, "update.xml");
            File.WriteAllText(update, Blocks("INSERT INTO T_NONE (A) VALUES ('x')"));
            File.WriteAllText(Path.Combine(dir, "updatesipo.xml"), Config);

            // The last statement targets a missing table, and the error reaches the caller wrapped
            // in ExecutionEngineException.
            ExecutionEngineException ex = Assert.Throws<ExecutionEngineException>(() => new DataUpdate().Execute(update, db, Path.Combine(dir, "updatesipo.xml")));
            Assert.Contains("数据库升级执行出错", ex.InnerException.Message);
            // T_NEW was created earlier in the same block and is still there after the failure, so
            // earlier statements are not undone.
            Assert.Equal(1, Tables(db, "T_NEW"));

            // A missing config file throws, but a missing update file (next assert) makes Execute
            // return false instead.
            ex = Assert.Throws<ExecutionEngineException>(() => new DataUpdate().Execute(update, db, Path.Combine(dir, "none.xml")));
            Assert.Contains("不能获取updatesipo信息", ex.Message);
            Assert.False(new DataUpdate().Execute(Path.Combine(dir, "none.xml"), db, Path.Combine(dir, "updatesipo.xml")));
        }

        [Fact]
        public void UpdateDataBaseCopiesTheTemplatesOfCpmsNew()
        {
            string dir = TestDb.TempDir();
            string db = TestDb.Create(Path.Combine(dir, "cpms.mdb"));
            // A row absent from the bundled templates, used to show that the table is replaced
            // rather than merged.
            TestDb.Execute(db, "INSERT INTO DZSQ_KHD_MOBANPZ (BIAOGEDM, BIAOGEMC) VALUES (?, ?)", "999999", "旧模板");
            File.Copy(Path.Combine(TestDb.Root, "005_updateDataBase", "src", "Resources", "cpmsNew.mdb"), Path.Combine(dir, "cpmsNew.mdb"));

            // The path is handed over with backslashes, the separator form this method is given
            // here.
            new DataUpdate().updateDataBase(db.Replace('/', '\\'));

            Assert.Equal(0, (int)TestDb.Execute(db, "SELECT COUNT(*) FROM DZSQ_KHD_MOBANPZ WHERE BIAOGEDM = '999999'"));
            // After the copy only the bundled rows remain: 9 of them, and the old 999999 row is
            // gone.
            Assert.Equal(9, (int)TestDb.Execute(db, "SELECT COUNT(*) FROM DZSQ_KHD_MOBANPZ"));
            Assert.Equal("发明专利请求书", TestDb.Execute(db, "SELECT BIAOGEMC FROM DZSQ_KHD_MOBANPZ WHERE BIAOGEDM = '110101'"));
        }

        /// <summary>
        /// Subclassing gives the test access to ExecuteSql's protected helpers, opened on the test
        /// database's connection string.
        /// </summary>
        private class Sql : ExecuteSql
        {
            public Sql(string db) : base(TestDb.ConnectionString(db)) { }

            public void FailuresCloseTheConnection()
            {
                const string bad = "SELECT * FROM T_NONE";
                // Every action in the list must throw, and after each one the count query on the
                // existing table must still run and return 0.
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
        public void CompareVersionIsTrueOnlyForANewerVersion()
        {
            // "3.10" counts as newer than "3.9", so parts are compared as numbers: 10 > 9, whereas
            // a string comparison would put "3.10" first.
            Assert.True(VersionHandler.CompareVersion("3.9", "3.10"));
            // "3" is not newer than "3.0", so equal versions with a different number of parts give
            // false.
            Assert.False(VersionHandler.CompareVersion("3.0", "3"));
        }
    }
}
