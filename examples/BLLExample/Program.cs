/*
 * Runs the business layer end to end on a throwaway copy of the sample folder. It builds an Access
 * database from cpms.sql and records its path under HKLM before any BLL call. It then stores a
 * notice and an application with one case and three files, works out the extra-claims fee and
 * checks the case before signing, printing each result. The case read back by GetSQInfoByAnJuanBH
 * feeds both the fee and the check.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using BLL;
using BLL.Models;
using Microsoft.Win32;
using Model;

namespace BLLExample
{
    /// <summary>
    /// BLL 示例：新建客户端数据库，存取通知书与案卷，计算费用，检查样例案卷包（以 root 运行：写注册表）
    /// </summary>
    class Program
    {
        static void Main()
        {
            // The ticks give a new folder on each run, so CopyDir never meets files left by an
            // earlier run.
            string work = Path.Combine(Path.GetTempPath(), "BLLExample-" + DateTime.Now.Ticks);
            string sample = Path.Combine(Application.StartupPath, "sample");
            CopyDir(sample, work);

            // 1. 按 cpms.sql 新建客户端数据库，注册表 Data 指向它
            string db = Path.Combine(work, "cpms.mdb");
            File.WriteAllBytes(db, new byte[0]);
            string connection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db + ";Jet OleDb:DataBase Password=''";
            using (OleDbConnection conn = new OleDbConnection(connection))
            {
                conn.Open();
                // The script is split on every ';', so a semicolon inside a string literal in
                // cpms.sql would cut that statement in two.
                foreach (string statement in File.ReadAllText(Path.Combine(Application.StartupPath, "cpms.sql")).Split(';'))
                {
                    // Only whole lines that start with -- (after leading spaces) are dropped; a --
                    // after code on the same line stays in the SQL.
                    string sql = string.Join("\n", Array.FindAll(statement.Split('\n'), l => !l.TrimStart().StartsWith("--")));
                    // Skips the empty piece after the final ';' and any chunk that held only
                    // comments.
                    if (sql.Trim() != "") new OleDbCommand(sql, conn).ExecuteNonQuery();
                }
            }
            // CreateSubKey opens the key if it already exists, so the value is overwritten on each
            // run.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\brasatix\CPC客户端")) key.SetValue("Data", db);
            Console.WriteLine("客户端数据库: " + ACCESSDBS.GetAccessPath());

            // 2. 通知书
            TongZhiShuS notices = new TongZhiShuS();
            notices.Insert(new TongZhiShu { TONGZHISBH = "T2012001", SHENQINGLX = EmSQLX.FMSQ, SHENQINGH = "201210000001.0", TONGZHISMC = "补正通知书", FAWENR = DateTime.Today, TONGZHISZT = EmTZSZT.WCK });
            foreach (TongZhiShu t in notices.GetTongZhiShuList(DateTime.Today.AddMonths(-1), true, true, true, false, "", ""))
                Console.WriteLine("未答复通知书: " + t.TONGZHISBH + " " + t.SHENQINGH + " " + t.TONGZHISMC);

            // 3. 案卷：申请信息、案卷与文件（文件在 data 目录下）
            Guid sqbh = Guid.NewGuid(), ajbh = Guid.NewGuid();
            using (OleDbConnection conn = new OleDbConnection(connection))
            {
                conn.Open();
                // The DAL counts join cases to DZSQ_KHD_SHENQINGXX on SHENQINGBH, so this row has
                // to exist for the case below to be counted.
                OleDbCommand cmd = new OleDbCommand("INSERT INTO DZSQ_KHD_SHENQINGXX (SHENQINGBH, SHENQINGLX, FAMINGMC) VALUES (?, ?, ?)", conn);
                cmd.Parameters.Add(new OleDbParameter("?", sqbh));
                cmd.Parameters.Add(new OleDbParameter("?", (int)EmSQLX.FMSQ));
                cmd.Parameters.Add(new OleDbParameter("?", "一种折叠式支架"));
                cmd.ExecuteNonQuery();
            }
            new AnJuanS().Insert(new AnJuan { ANJUANBH = ajbh, SHENQINGBH = sqbh, ANJUANMC = "折叠式支架", ANJUANLX = EmAJLX.UM1, ANJUANZT = EmAJZT.Editing });
            ShenQingWJS files = new ShenQingWJS();
            files.Insert(new ShenQingWJ { ANJUANBH = ajbh, BIAOGEDM = "110101", WENJIANMC = "发明专利请求书", CUNCHULJ = @"\cases\a\110101.xml", WENJIANZT = EmWJZT.Editied, COUNTS = 1 });
            // The claims file carries COUNTS 12, two above the 10 named in step 4.
            files.Insert(new ShenQingWJ { ANJUANBH = ajbh, BIAOGEDM = "100001", WENJIANMC = "权利要求书", CUNCHULJ = @"\cases\a\100001.xml", WENJIANZT = EmWJZT.Editied, COUNTS = 12 });
            files.Insert(new ShenQingWJ { ANJUANBH = ajbh, BIAOGEDM = "100002", WENJIANMC = "说明书", CUNCHULJ = @"\cases\a\100002.xml", WENJIANZT = EmWJZT.Editied, COUNTS = 1 });
            ShenQingListFiles sqlf = new AnJuanS().GetSQInfoByAnJuanBH(ajbh);
            Console.WriteLine("案卷: " + sqlf.AJ.ANJUANMC + " " + sqlf.SQXX.FAMINGMC + " 文件数 " + sqlf.AJ.Files.Count + " 编辑中的案卷数 " + new AnJuanS().GetAnJuanNum(EmAJZT.Editing));

            // 4. 费用：权利要求超过 10 项的附加费
            PreComputeXML fees = new PreComputeXML(Path.Combine(work, "PreCompute.xml"));
            clsPreCompute fee = new clsPreCompute();
            fees.LoadPreCompute(fee, EmCostType.Addition3);
            Console.WriteLine("权利要求附加费: " + fee.GetPreComputeValue(sqlf, Path.Combine(work, "data")));

            // 5. 签名前检查样例案卷包
            string result = new clsSignVal1().checkSign(sqlf, Path.Combine(work, "qqslist.xml"), "100001", Path.Combine(work, "data"), Path.Combine(work, "package"), "张三");
            // A blank result means the check passed; otherwise the trimmed text is printed.
            Console.WriteLine("检查结果: " + (result.Trim() == "" ? "通过" : result.Trim()));
        }

        /// <summary>
        /// Copies the files and then recurses into each subfolder; File.Copy without overwrite
        /// throws if a target file already exists.
        /// </summary>
        private static void CopyDir(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
        }
    }
}
