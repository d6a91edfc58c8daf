/*
 * Tests the BLL's check before signing, its small XML-backed stores, fee computation and server
 * connection. xUnit makes a new instance for each test, so the constructor gives every test its
 * own temp directory and database. Case seeds one application, one case and its three files
 * through the same database the BLL reads, and returns the case as the BLL loads it. The sign
 * check test first copies a sample package into the directory, so that the stored relative paths
 * and the list file resolve under it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BLL;
using BLL.Models;
using Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 003 BLL：签名前检查、XML 存储、费用计算、服务器连接
    /// </summary>
    public class BllTests
    {
        /// <summary>
        /// Per-test working directory: it holds the database, the XML stores and the copied sample.
        /// </summary>
        private readonly string dir;

        public BllTests()
        {
            dir = TestDb.TempDir();
            TestDb.SetDataPath(TestDb.Create(Path.Combine(dir, "cpms.mdb")));
        }

        private static void CopyDir(string from, string to)
        {
            // Copies files, then recurses into each subdirectory, rebuilding the same tree under
            // to.
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
        }

        /// <summary>一件发明申请的案卷：请求书、权利要求书、说明书（存储路径在 data 下）</summary>
        private static ShenQingListFiles Case(int claims, string bgdmOfForm, EmSQLX kind = EmSQLX.FMSQ)
        {
            Guid sqbh = Guid.NewGuid(), ajbh = Guid.NewGuid();
            // The application row goes into the file GetAcessPath names, which is the database the
            // BLL objects use.
            TestDb.Execute(global::DAL.ACCESSDB.GetAcessPath(), "INSERT INTO DZSQ_KHD_SHENQINGXX (SHENQINGBH, SHENQINGLX, FAMINGMC) VALUES (?, ?, ?)", sqbh, (int)kind, "一种折叠式支架");
            new AnJuanS().Insert(new AnJuan { ANJUANBH = ajbh, SHENQINGBH = sqbh, ANJUANMC = "折叠式支架", ANJUANLX = EmAJLX.UM1, ANJUANZT = EmAJZT.Editing });
            ShenQingWJS files = new ShenQingWJS();
            // The first file takes its code from bgdmOfForm, so a test can leave the case without
            // a request form.
            files.Insert(new ShenQingWJ { ANJUANBH = ajbh, BIAOGEDM = bgdmOfForm, WENJIANMC = "发明专利请求书", CUNCHULJ = @"\cases\a\110101.xml", WENJIANZT = EmWJZT.Editied });
            // claims goes into COUNTS of the claims file, which the fee test reads.
            files.Insert(new ShenQingWJ { ANJUANBH = ajbh, BIAOGEDM = "100001", WENJIANMC = "权利要求书", CUNCHULJ = @"\cases\a\100001.xml", WENJIANZT = EmWJZT.Editied, COUNTS = claims });
            files.Insert(new ShenQingWJ { ANJUANBH = ajbh, BIAOGEDM = "100002", WENJIANMC = "说明书", CUNCHULJ = @"\cases\a\100002.xml", WENJIANZT = EmWJZT.Editied });
            // The case is read back through the BLL rather than assembled by hand, so checks see
            // the fields the BLL loads.
            return new AnJuanS().GetSQInfoByAnJuanBH(ajbh);
        }

        [Fact]
        public void CheckSignPassesTheSamplePackageAndReportsItsFaults()
        {
            // After the copy, dir holds data/cases/a, the package folder and qqslist.xml.
            CopyDir(Path.Combine(TestDb.Root, "examples", "BLLExample", "sample"), dir);
            ShenQingListFiles sqlf = Case(2, "110101");
            string package = Path.Combine(dir, "package");

            // The arguments are the case, the list file, the user code, the data root, the package
            // folder and the signer. The untouched sample yields no fault text once trimmed.
            Assert.Equal("", new clsSignVal1().checkSign(sqlf, Path.Combine(dir, "qqslist.xml"), "100001", Path.Combine(dir, "data"), package, "张三").Trim());
            // A case whose first file has code 100003 instead of a form is reported as lacking a
            // request form.
            Assert.Contains("案卷中不包含请求书", new clsSignVal1().checkSign(Case(2, "100003"), Path.Combine(dir, "qqslist.xml"), "100001", Path.Combine(dir, "data"), package, "张三"));

            // 请求书里没有申请人的用户代码：报告一次，其余检查照常进行
            string form = Path.Combine(dir, "data", "cases", "a", "110101.xml");
            // Removing the applicant's user code from the stored form makes it disagree with the
            // code 100001 passed in.
            File.WriteAllText(form, File.ReadAllText(form).Replace("<用户代码>100001</用户代码>", ""));
            string noCode = new clsSignVal1().checkSign(sqlf, Path.Combine(dir, "qqslist.xml"), "100001", Path.Combine(dir, "data"), package, "张三");
            Assert.Contains("用户注册代码和证书代码不一致", noCode);
            Assert.DoesNotContain("验证签名失败", noCode);

            string claims = Path.Combine(package, "100001", "100001.xml");
            // Two faults at once: the claims' second paragraph loses its closing full stop, and
            // the 100002 folder leaves the package. Both must appear in a single result.
            File.WriteAllText(claims, File.ReadAllText(claims).Replace("可折叠。", "可折叠"));
            Directory.Delete(Path.Combine(package, "100002"), true);
            string result = new clsSignVal1().checkSign(sqlf, Path.Combine(dir, "qqslist.xml"), "100001", Path.Combine(dir, "data"), package, "张三");
            Assert.Contains("第2段要以句号结尾", result);
            Assert.Contains("案卷包内容和list文件内容不一致", result);

            // 纸件转电子的案卷：权利要求没有权项号
            File.WriteAllText(claims, File.ReadAllText(claims).Replace("<claim num=\"1\">", "<claim>"));
            // Only the in-memory case changes type; checkSign reads the type from the object it is
            // given.
            sqlf.AJ.ANJUANLX = EmAJLX.ZJWJ;
            Assert.Contains("没有权项号", new clsSignVal1().checkSign(sqlf, Path.Combine(dir, "qqslist.xml"), "100001", Path.Combine(dir, "data"), package, "张三"));
        }

        [Fact]
        public void InternationalAndNationalNumbers()
        {
            clsSignVal1 check = new clsSignVal1();
            // A PCT number needs an uppercase country code and a six-digit serial. "00001" fails
            // on length and "cn" fails on case.
            Assert.True(check.CheckPCTsqh("PCT/CN2012/000001"));
            Assert.False(check.CheckPCTsqh("PCT/CN2012/00001"));
            Assert.False(check.CheckPCTsqh("PCT/cn2012/000001"));
            // The two nine-digit numbers differ only in their last digit, so that digit is checked
            // against the rest; five digits fail outright.
            Assert.True(check.CheckGuoJiaSQH("123456789"));
            Assert.False(check.CheckGuoJiaSQH("123456788"));
            Assert.False(check.CheckGuoJiaSQH("12345"));
            Assert.Equal("发明专利请求书", check.SQLX("110101"));
            // 150102 maps to the same name as the 150101 template.
            Assert.Equal("国际申请进入中国国家阶段声明", check.SQLX("150102"));
        }

        [Fact]
        public void DeletedFileIsSavedAndDeleteRemovesTheFileAndMarksTheEntry()
        {
            string xml = Path.Combine(dir, "Deleted.xml");
            string victim = Path.Combine(dir, "old.xml");
            File.WriteAllText(victim, "x");
            DeletedFile deleted = new DeletedFile(xml);
            // Two entries for the same file: one of type File, which Delete acts on, and one of
            // type None.
            deleted.Append(EmDeleteType.File, victim);
            deleted.Append(EmDeleteType.None, victim);
            deleted.Save();

            deleted = new DeletedFile(xml);
            // A fresh instance reloads the saved entries. Delete removes the file and marks the
            // first entry with DeletedStatus "1", which Save writes back.
            deleted.Delete();
            deleted.Save();

            Assert.False(File.Exists(victim));
            XmlDocument doc = new XmlDocument();
            doc.Load(xml);
            Assert.Equal("1", doc.SelectSingleNode("DeletedEntries/DeleteEntry").Attributes["DeletedStatus"].Value);
        }

        [Fact]
        public void PreComputeDefaultsAndRoundTrip()
        {
            string xml = Path.Combine(dir, "PreCompute.xml");
            PreComputeXML fees = new PreComputeXML(xml);
            // The file does not exist yet, and the store still reports seven nodes, so it starts
            // from defaults.
            Assert.Equal(7, fees.GetNodesCount());
            clsPreCompute claims = new clsPreCompute();
            fees.LoadPreCompute(claims, EmCostType.Addition3);
            claims.FMCost = 200;
            // FMCost is changed after loading and saved. A new instance reads back 200, and the
            // load also sets CostType to the type asked for.
            fees.SavePreCompute(claims);
            clsPreCompute again = new clsPreCompute();
            new PreComputeXML(xml).LoadPreCompute(again, EmCostType.Addition3);
            Assert.Equal(200, again.FMCost);
            Assert.Equal(EmCostType.Addition3, again.CostType);
        }

        [Fact]
        public void PositionOfAFormIsSavedAndRestored()
        {
            string xml = Path.Combine(dir, "Position.xml");
            // Manual start position keeps Left and Top as set instead of letting the form place
            // itself.
            Form form = new Form { StartPosition = FormStartPosition.Manual, Left = 10, Top = 20, Width = 300, Height = 200 };
            PositionXML positions = new PositionXML(xml);
            positions.LoadSize(form, "frmMain");
            // GetSuitNode finds the "frmMain" entry that LoadSize worked with, and the form's
            // bounds are saved into it.
            positions.SaveNewPosition(positions.GetSuitNode("frmMain"), form);
            Form restored = new Form { StartPosition = FormStartPosition.Manual };
            new PositionXML(xml).LoadSize(restored, "frmMain");
            Assert.Equal(new[] { 10, 20, 300, 200 }, new[] { restored.Left, restored.Top, restored.Width, restored.Height });
            form.Dispose();
            restored.Dispose();
        }

        [Fact]
        public void ShowItemAndNodeCountRoundTrips()
        {
            string items = Path.Combine(dir, "ShowItem.xml");
            ShowItem show = new ShowItem(items);
            show.Append("FMSQ", "Main", "100001", "权利要求书");
            show.Append("FMSQ", "Main", "100002", "说明书");
            show.Save();
            List<MoBanPZ> list = new ShowItem(items).GetShowItems("FMSQ", "Main");
            Assert.Equal(new[] { "权利要求书", "说明书" }, list.ConvertAll(m => m.BiaoGeMC).ToArray());
            ShowItem cleared = new ShowItem(items);
            // Clear followed by Save leaves the pair with no items, and GetShowItems then gives
            // null rather than an empty list.
            cleared.Clear("FMSQ", "Main");
            cleared.Save();
            Assert.Null(new ShowItem(items).GetShowItems("FMSQ", "Main"));

            string counts = Path.Combine(dir, "NodeCount.xml");
            // A name that was never saved counts 0; each call uses a new instance, so the 7 must
            // come from the file.
            Assert.Equal(0, new NodeCountXML(counts).GetAmount("cases"));
            new NodeCountXML(counts).SaveNodeCount("cases", 7);
            Assert.Equal(7, new NodeCountXML(counts).GetAmount("cases"));
        }

        [Fact]
        public void FeesForExtraClaimsAndTheExaminationAfterItsMonths()
        {
            ShenQingListFiles sqlf = Case(12, "110101");
            PreComputeXML fees = new PreComputeXML(Path.Combine(dir, "PreCompute.xml"));
            clsPreCompute claims = new clsPreCompute();
            fees.LoadPreCompute(claims, EmCostType.Addition3);
            // Addition3 is loaded from the default PreCompute.xml. With 12 claims the expected fee
            // 2 * 150 charges two of them at 150 each; a PFSQ case whose form is 150101 costs the
            // same.
            Assert.Equal(2 * 150, claims.GetPreComputeValue(sqlf, dir));
            Assert.Equal(2 * 150, claims.GetPreComputeValue(Case(12, "150101", EmSQLX.PFSQ), dir));

            clsPreCompute examine = new clsPreCompute();
            fees.LoadPreCompute(examine, EmCostType.Examine);
            // The cases stored path is \cases\a\110101.xml and the data root passed in is dir, so
            // the form is read from dir/cases/a.
            Directory.CreateDirectory(Path.Combine(dir, "cases", "a"));
            string form = Path.Combine(dir, "cases", "a", "110101.xml");
            // The original filing date is written into the form. Filed 40 months ago the
            // examination fee is 2500; filed 10 months ago it is 0, as the test's cut-off of 34
            // months expects.
            foreach (int months in new[] { 40, 10 })
            {
                DateTime filed = DateTime.Today.AddMonths(-months);
                File.WriteAllText(form, "<发明专利请求书><原申请日><年>" + filed.Year + "</年><月>" + filed.Month + "</月><日>" + filed.Day + "</日></原申请日></发明专利请求书>");
                Assert.Equal(months > 34 ? 2500 : 0, examine.GetPreComputeValue(sqlf, dir));
            }
            File.WriteAllText(form, "<发明专利请求书/>");
            // A form without an original filing date gives no examination fee.
            Assert.Equal(0, examine.GetPreComputeValue(sqlf, dir));
        }

        [Fact]
        public void BatchDBLibConnectsToTheEnabledServer()
        {
            string settings = Path.Combine(dir, "db.xml");
            // 密码按 BatchDBLib 的规则存放：每个字符加 3（cpms123）
            File.WriteAllText(settings, "<config><Server status='false'/><Server status=' True '><DataBase type='mysql'><datasource>127.0.0.1</datasource>"
                + "<initialcatalog>cpms_test</initialcatalog><userid>cpms</userid><password>fspv456</password><port>3306</port></DataBase></Server></config>");
            BatchDBLib lib = new BatchDBLib();
            // The first Server is skipped because its status is false; " True ", with spaces and a
            // capital letter, must count as enabled for the call to succeed.
            Assert.True(lib.InitDBConn(settings), lib.ErrorString);
            Assert.NotNull(lib.Connection);

            File.WriteAllText(settings, "<config><Server status='false'><DataBase type='mysql'/></Server></config>");
            // With no enabled server the call fails and ErrorString says so.
            Assert.False(lib.InitDBConn(settings));
            Assert.Equal("没有启用的服务器，请检查status属性", lib.ErrorString);
        }
    }
}
