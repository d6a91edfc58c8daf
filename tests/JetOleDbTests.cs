using System;
using System.Data.OleDb;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jet 替身上 004/005 所依赖的规则
    /// </summary>
    public class JetOleDbTests
    {
        [Fact]
        public void IdentityAndReadingAnotherFileInsideATransaction()
        {
            string dir = TestDb.TempDir();
            string db = TestDb.Create(Path.Combine(dir, "cpms.mdb"));
            string other = TestDb.Create(Path.Combine(dir, "cpmsNew.mdb"));
            TestDb.Execute(other, "INSERT INTO DZSQ_KHD_GJDQPZB (GUOJIADM, GUOJIAMC) VALUES (?, ?)", "CN", "中国");
            using (OleDbConnection conn = new OleDbConnection(TestDb.ConnectionString(db)))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("INSERT INTO [DZSQ_KHD_MOBANPZ] (BIAOGEDM) VALUES (?)", conn);
                cmd.Parameters.Add(new OleDbParameter("@dm", "100001"));
                cmd.ExecuteNonQuery();
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@IDENTITY";
                Assert.Equal(2, (int)cmd.ExecuteScalar());

                string copy = "INSERT INTO DZSQ_KHD_GJDQPZB SELECT * FROM " + dir.Replace('/', '\\') + "\\cpmsNew.mdb.[DZSQ_KHD_GJDQPZB]";
                OleDbTransaction trans = conn.BeginTransaction();
                Assert.Equal(1, new OleDbCommand(copy, conn, trans).ExecuteNonQuery());
                trans.Rollback();
                Assert.Equal(0, (int)new OleDbCommand("SELECT COUNT(*) FROM DZSQ_KHD_GJDQPZB", conn).ExecuteScalar());
                trans = conn.BeginTransaction();
                new OleDbCommand(copy, conn, trans).ExecuteNonQuery();
                trans.Commit();
            }
            Assert.Equal("中国", TestDb.Execute(db, "SELECT GUOJIAMC FROM DZSQ_KHD_GJDQPZB WHERE GUOJIADM = ?", "CN"));
        }

        [Fact]
        public void ExistingObjectsAreReportedInJetWordingAndMissingFilesRefused()
        {
            string dir = TestDb.TempDir();
            string db = TestDb.Create(Path.Combine(dir, "cpms.mdb"));
            Exception ex = Assert.ThrowsAny<Exception>(() => TestDb.Execute(db, "CREATE TABLE DZSQ_KHD_GJDQPZB (A TEXT(10))"));
            Assert.True(ex.Message.IndexOf("已经存在") > 0, ex.Message);
            ex = Assert.ThrowsAny<Exception>(() => TestDb.Execute(db, "ALTER TABLE DZSQ_KHD_GJDQPZB ADD COLUMN GUOJIAMC TEXT(10)"));
            Assert.True(ex.Message.IndexOf("已经存在") > 0, ex.Message);
            ex = Assert.ThrowsAny<Exception>(() => TestDb.Execute(db, "SELECT NOSUCH FROM DZSQ_KHD_GJDQPZB"));
            Assert.DoesNotContain("已经存在", ex.Message);

            string missing = Path.Combine(dir, "none.mdb");
            Assert.ThrowsAny<Exception>(() => new OleDbConnection(TestDb.ConnectionString(missing)).Open());
            Assert.False(File.Exists(missing));
        }
    }
}
