/*
 * Runs the BLL's data operations against a fresh client database. xUnit builds a new instance of
 * the class for each test, so the constructor makes and selects a new database every time, and no
 * test sees rows left by another. Rows are written either through the BLL objects or, for tables
 * whose rows a test only needs to read, with raw SQL through TestDb.Execute. Each test then checks
 * lookups, counts, updates and deletes through the same BLL objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BLL;
using BLL.Models;
using Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 003 BLL 的数据操作：经 DAL 读写按 database/cpms.sql 新建的客户端数据库（注册表 Data 指向它）
    /// </summary>
    public class BllDataTests
    {
        /// <summary>
        /// Path of the test database, kept only for the raw SQL inserts; the BLL objects find the
        /// same file through the data path set below.
        /// </summary>
        private readonly string db;

        public BllDataTests()
        {
            db = TestDb.Create(Path.Combine(TestDb.TempDir(), "cpms.mdb"));
            // Must follow Create: the BLL and DAL objects in the tests open whatever file the data
            // path names, so this is what puts them on the new database.
            TestDb.SetDataPath(db);
        }

        /// <summary>
        /// Each notice gets a new random SHENQINGBH and starts as not deleted (SHIFOUSC Fou), which
        /// the counts of not-deleted notices below depend on.
        /// </summary>
        private static TongZhiShu Notice(string id, EmSQLX kind, string sqh, string name, DateTime date, EmTZSZT state)
        {
            return new TongZhiShu { TONGZHISBH = id, SHENQINGBH = Guid.NewGuid(), SHENQINGLX = kind, SHENQINGH = sqh, TONGZHISMC = name, FAWENR = date, TONGZHISZT = state, SHIFOUSC = EmSFSC.Fou };
        }

        [Fact]
        public void NoticesAreStoredSearchedCountedAndDeleted()
        {
            TongZhiShuS notices = new TongZhiShuS();
            DateTime day = new DateTime(2012, 5, 1);
            // T1 is FMSQ, dated day and in state WCK; T2 is PFSQ, three days later and YHF; T3 is
            // FMSQ, a year before day and WCK.
            notices.Insert(Notice("T1", EmSQLX.FMSQ, "201210000001.0", "补正通知书", day, EmTZSZT.WCK));
            notices.Insert(Notice("T2", EmSQLX.PFSQ, "201210000002.X", "审查意见通知书", day.AddDays(3), EmTZSZT.YHF));
            notices.Insert(Notice("T3", EmSQLX.FMSQ, "201110000003.5", "受理通知书", day.AddYears(-1), EmTZSZT.WCK));

            Assert.True(notices.Exists("T1"));
            Assert.False(notices.Exists("T9"));
            // With the fifth argument false only T1 (WCK) comes back, with it true only T2 (YHF);
            // T3, dated a year before day, is in neither list.
            Assert.Equal(new[] { "T1" }, Ids(notices.GetTongZhiShuList(day, true, true, true, false, "", "")));
            Assert.Equal(new[] { "T2" }, Ids(notices.GetTongZhiShuList(day, true, true, true, true, "", "")));
            // Turning the third flag off leaves no notice at all, even though the other flags
            // match the previous call.
            Assert.Empty(notices.GetTongZhiShuList(day, true, false, true, true, "", ""));
            // Starting two years back lets T3's date in, but T3 matches neither "2012" nor "补正",
            // which T1 matches in its application number and name, so T1 is still the only result.
            Assert.Equal(new[] { "T1" }, Ids(notices.GetTongZhiShuList(day.AddYears(-2), true, true, true, false, "2012", "补正")));
            // T1 and T3 are both WCK, but only T1 is counted from day on, so the count is 1.
            Assert.Equal(1, notices.GetWaitForReplyNoticeNum(day));

            // The state update and the export-state update each change only their own column: the
            // issue date read back below is still day.
            notices.UpdateTongZhiShuZhuangTai(EmTZSZT.YHF, "T1");
            notices.UpdateTongZhiShuDaoChuZT("1", "T1");
            TongZhiShu t1 = notices.GetTongZhiShuList("T1")[0];
            Assert.Equal(EmTZSZT.YHF, t1.TONGZHISZT);
            Assert.Equal("1", t1.DAOCHUZT);
            Assert.Equal(day, t1.FAWENR);
            // T1 is now YHF like T2, and neither is deleted, so two notices match.
            Assert.Equal(2, notices.GetDownloadNoticeNum(EmTZSZT.YHF, EmSFSC.Fou));

            // The first delete only marks T1 as deleted: it now lists under Shi, and the
            // not-deleted count drops to T2 and T3. The second delete removes the row, leaving two
            // rows in the full list.
            notices.DeleteTongZhiShuFirst("T1");
            Assert.Equal(new[] { "T1" }, Ids(notices.GetTongZhiShuList(EmSFSC.Shi)));
            Assert.Equal(2, notices.GetDownloadNoticeNum(EmSFSC.Fou));
            notices.DeleteTongZhiShuSecond("T1");
            Assert.Equal(2, notices.GetTongZhiShuList().Count);
            // A SHENQINGBH that no notice has gives an empty list, not null.
            Assert.Empty(notices.GetTongZhiShuList(Guid.NewGuid()));
        }

        private static string[] Ids(List<TongZhiShu> list)
        {
            return list.ConvertAll(t => t.TONGZHISBH).ToArray();
        }

        [Fact]
        public void NoticeAttachmentsAreStoredListedAndDeleted()
        {
            WenJianFJS attachments = new WenJianFJS();
            // InsertFromTZS returns the new attachment's number, which must be the FUJIANBH of the
            // first listed row; the list comes back in insert order.
            int id = attachments.InsertFromTZS(new WenJianFJ { TONGZHISBH = "T1", FUJIANMC = "检索报告", SHULIANG = 2 });
            attachments.InsertFromTZS(new WenJianFJ { TONGZHISBH = "T1", FUJIANMC = "附图", SHULIANG = 1 });

            List<WenJianFJ> list = attachments.GetFuJianList("T1");
            Assert.Equal(new[] { "检索报告", "附图" }, list.ConvertAll(f => f.FUJIANMC).ToArray());
            Assert.Equal(id, list[0].FUJIANBH);
            // DeleteFromTZS returns how many rows it removed: both attachments of T1.
            Assert.Equal(2, attachments.DeleteFromTZS("T1"));
            Assert.Empty(attachments.GetFuJianList("T1"));
        }

        [Fact]
        public void TemplatesByCodeNameKindAndFileType()
        {
            // Five template rows: four FMSQ (two main files, one PCT file, one intermediate file)
            // and one XXSQ main file. The enums are passed as int so that they are stored as
            // integer columns.
            object[][] rows = {
                new object[] { "100001", "权利要求书", EmSQLX.FMSQ, EmWJLX.ZhuYaoWJ }, new object[] { "110101", "发明专利请求书", EmSQLX.FMSQ, EmWJLX.ZhuYaoWJ },
                new object[] { "150101", "国际申请进入中国国家阶段声明", EmSQLX.FMSQ, EmWJLX.PCTWJ }, new object[] { "100039", "中间文件", EmSQLX.FMSQ, EmWJLX.ZhongJianWJ },
                new object[] { "120101", "实用新型专利请求书", EmSQLX.XXSQ, EmWJLX.ZhuYaoWJ } };
            foreach (object[] r in rows)
                TestDb.Execute(db, "INSERT INTO DZSQ_KHD_MOBANPZ (BIAOGEDM, BIAOGEMC, SHENQINGLX, WENJIANLX) VALUES (?, ?, ?, ?)", r[0], r[1], (int)r[2], (int)r[3]);
            MoBanPZS templates = new MoBanPZS();

            MoBanPZ claims = templates.GetMoBanPZ("100001");
            Assert.Equal("权利要求书", claims.BiaoGeMC);
            // The other GetMoBanPZ overload finds the same template by the number the first lookup
            // returned.
            Assert.Equal("100001", templates.GetMoBanPZ(claims.MoBanBH).BiaoGeDM);
            Assert.Equal("120101", templates.GetMoBanPZByName("实用新型专利请求书").BiaoGeDM);
            Assert.Equal("发明专利请求书", templates.GetMoBanBiaoGeMC("110101"));
            // An unknown code gives "" from the name lookup but null from the template lookup.
            Assert.Equal("", templates.GetMoBanBiaoGeMC("999999"));
            Assert.Null(templates.GetMoBanPZ("999999"));
            Assert.Equal(5, templates.GetAllMoBanPZ().Count);
            // Only the two FMSQ main files match, listed in code order.
            Assert.Equal(new[] { "100001", "110101" }, templates.GetMoBanFiles(EmSQLX.FMSQ, EmWJLX.ZhuYaoWJ).ConvertAll(m => m.BiaoGeDM).ToArray());
            // With two file types, three rows are expected: exactly the FMSQ rows whose type is
            // ZhuYaoWJ or PCTWJ.
            Assert.Equal(3, templates.GetMoBanFiles(EmSQLX.InvPatent, EmWJLX.ZhuYaoWJ, EmWJLX.PCTWJ).Count);
            Assert.Equal(new[] { "100039" }, templates.GetMoBanIntermediateFiles(EmSQLX.FMSQ).ConvertAll(m => m.BiaoGeDM).ToArray());
        }

        [Fact]
        public void CasesAndTheirFilesThroughTheirStates()
        {
            Guid sqbh = Guid.NewGuid(), ajbh = Guid.NewGuid();
            // The application row is written with raw SQL; the case below links to it through
            // sqbh.
            TestDb.Execute(db, "INSERT INTO DZSQ_KHD_SHENQINGXX (SHENQINGBH, SHENQINGLX, SHENQINGH, FAMINGMC) VALUES (?, ?, ?, ?)", sqbh, (int)EmSQLX.FMSQ, "201210000001.0", "一种装置");
            AnJuanS cases = new AnJuanS();
            cases.Insert(new AnJuan { ANJUANBH = ajbh, SHENQINGBH = sqbh, ANJUANMC = "新申请", ANJUANLX = EmAJLX.UM1, ANJUANZT = EmAJZT.Editing });
            ShenQingWJS files = new ShenQingWJS();
            // The returned id is used at the end to delete this file by number.
            int claimsId = files.Insert(new ShenQingWJ { ANJUANBH = ajbh, BIAOGEDM = "100001", WENJIANMC = "权利要求书", CUNCHULJ = @"\cases\a\100001.xml", COUNTS = 3 });
            files.Insert(new ShenQingWJ { ANJUANBH = ajbh, BIAOGEDM = "110101", WENJIANMC = "发明专利请求书", CUNCHULJ = @"\cases\a\110101.xml" });

            // The second argument is a ready-quoted, comma-separated list of form codes. Of the
            // case's two files only 110101 is in it.
            Assert.Equal(new[] { "110101" }, files.GetSQFileList(ajbh, "'110101','120101'").ConvertAll(f => f.BIAOGEDM).ToArray());
            Assert.Equal(2, files.GetSQFileList(ajbh).Count);
            Assert.Equal(3, files.GetShenQingWJ(ajbh, "100001").COUNTS);
            Assert.Equal(1, cases.GetAnJuanNum(EmAJZT.Editing, EmAJLX.UM1));
            Assert.Equal(1, files.GetShenQingWJNum(EmAJZT.Editing));

            // Two UpdateAJZT overloads: the first sets the state and the package number "pkg001",
            // and the second sets the package path, the sign date and the signer.
            cases.UpdateAJZT(EmAJZT.Prepared, "pkg001", ajbh);
            cases.UpdateAJZT(EmAJZT.Prepared, @"\out\pkg001.zip", new DateTime(2012, 6, 1), "张三", ajbh);
            Assert.Equal(0, cases.GetAnJuanNum(EmAJZT.Editing));
            // GetAnJuanNum takes several states and counts a case in any of them.
            Assert.Equal(1, cases.GetAnJuanNum(EmAJZT.Prepared, EmAJZT.Successful));
            // A lookup by package number also loads the case's files, and both are there.
            AnJuan signed = cases.GetAnJuanByAnJuanBBH("pkg001");
            Assert.Equal("张三", signed.QIANMINGCN);
            Assert.Equal(2, signed.Files.Count);
            ShenQingListFiles info = cases.GetSQInfoByAnJuanBH(ajbh);
            Assert.Equal("一种装置", info.SQXX.FAMINGMC);
            Assert.Equal(EmSQLX.FMSQ, info.SQXX.ShenQingLX);
            // Finding the case by application kind and number works with the remaining filters
            // left null and "".
            Assert.Equal(ajbh, cases.GetSQInfoByAnJuanBBH(EmSQLX.FMSQ, "201210000001.0", null, "").AJ.ANJUANBH);
            // The single-argument overload given the package number finds nothing, unlike
            // GetAnJuanByAnJuanBBH above.
            Assert.Null(cases.GetSQInfoByAnJuanBBH("pkg001"));

            // Moves the case to Successful, together with an application number and a status
            // message.
            cases.UpdateAJZT("2012100000010", EmAJZT.Successful, "pkg001", "已受理");
            cases.ChangeAnjuanMC("发明申请", ajbh);
            // The rename is visible when the cases are listed by application number.
            Assert.Equal(new[] { "发明申请" }, cases.GetAnJuanListByShenQingBH("201210000001.0").ConvertAll(a => a.ANJUANMC).ToArray());
            Assert.Single(files.GetShenQingXXWJ(new List<EmAJZT> { EmAJZT.Successful, EmAJZT.Received }, EmAJLX.UM1));
            Assert.Single(files.GetShenQingXXWJ("装置", false));
            Assert.Empty(files.GetShenQingXXWJInDeletedXSQ(EmAJLX.UM1));

            // The cast picks the overload of Delete that takes the file's number.
            files.Delete((long)claimsId);
            Assert.Null(files.GetShenQingWJ(ajbh, "100001"));
            cases.Delete(ajbh);
            Assert.Null(cases.GetSQInfoByAnJuanBH(ajbh));
            // Once the case is deleted, its application info and its files are gone as well.
            Assert.Empty(files.GetSQFileList(ajbh));
        }

        [Fact]
        public void ChangeDBPasswordNeedsTheDatabasesPassword()
        {
            // On the unprotected test file the call succeeds. Once raw SQL has set a database
            // password, it throws a DbException whose message mentions the password.
            AnJuanS.ChangeDBPassword();
            TestDb.Execute(db, "ALTER DATABASE PASSWORD [secret] NULL");
            Assert.Contains("密码", Assert.ThrowsAny<System.Data.Common.DbException>(() => AnJuanS.ChangeDBPassword()).Message);
        }

        [Fact]
        public void AgencyAndItsAgents()
        {
            DelegateCompanyS agency = new DelegateCompanyS();
            // Before any insert there is no agency record, so select returns null.
            Assert.Null(agency.select());
            agency.Insert("11001", "北京某专利代理事务所");
            // update replaces the agency code, and select then returns the new one.
            agency.update("11002");
            Assert.Equal("11002", agency.select().DAILIJGDM);

            int id = agency.InsertPerson(new clsDelegatePerson { XINGMING = "李四", ZHIYEZH = "1100001", DAILIJGDM = "11002" });
            agency.InsertPerson(new clsDelegatePerson { XINGMING = "王五", DAILIJGDM = "99999" });
            agency.updatePerson(new clsDelegatePerson { ID = id, XINGMING = "李四", ZHIYEZH = "1100001", DIANHUA = "010-1", DAILIJGDM = "11002" });
            Assert.Equal("010-1", agency.selectPerson().Tables[0].Rows[0]["DIANHUA"]);
            // Only one of the two persons comes back here: 王五 has agency code 99999 and no
            // ZHIYEZH, unlike 李四.
            Assert.Equal(1, agency.selectPersonCb().Tables[0].Rows.Count);
            agency.deletePerson(id);
            Assert.Equal(1, agency.selectPerson().Tables[0].Rows.Count);
            // deleteDlr clears the remaining person and delete clears the agency, so both queries
            // come back empty afterwards.
            agency.deleteDlr();
            agency.delete();
            Assert.Equal(0, agency.selectPerson().Tables[0].Rows.Count);
            Assert.Null(agency.select());
        }

        [Fact]
        public void HelperMappings()
        {
            // Several application kinds collapse onto one WSQLX value: WGSQ maps to the ordinary
            // kind, PXSQ to PCT and WXSQ to FSWX.
            Assert.Equal(EmWSQLX.PTSQ, Common.GetWSQLX(EmSQLX.WGSQ));
            Assert.Equal(EmWSQLX.PCTSQ, Common.GetWSQLX(EmSQLX.PXSQ));
            Assert.Equal(EmWSQLX.FSWX, Common.GetWSQLX(EmSQLX.WXSQ));
            foreach (EmSQLX kind in new[] { EmSQLX.FMSQ, EmSQLX.XXSQ, EmSQLX.WGSQ, EmSQLX.PFSQ, EmSQLX.PXSQ, EmSQLX.FSSQ, EmSQLX.WXSQ })
                Assert.Equal(kind, ConvertEnumValue.SQLX(ConvertEnumText.SQLX(kind, false)));
            // With true as its second argument, PFSQ's text is "PCT申请".
            Assert.Equal("PCT申请", ConvertEnumText.SQLX(EmSQLX.PFSQ, true));
            // The project path is the data root, a folder for the kind, and the case name, ending
            // in a backslash.
            Assert.Equal(@"D:\data\cases\inventions\A1\", ConstClass.Get_Project_FullPath(@"D:\data", EmSQLX.FMSQ, "A1"));
            // An eight-digit yyyyMMdd string is split into yyyy-MM-dd, and the shorter "2024"
            // gives NO_LIMIT_DATE instead.
            Assert.Equal("2024-03-15", Common.FormatDate("20240315"));
            Assert.Equal(ConstClass.NO_LIMIT_DATE, Common.FormatDate("2024"));
            // 需要检查的文件：表格代码与文件名称按位置成对
            List<string> codes = ConstClass.GetNeedFlieBGDMList(), names = ConstClass.GetNeedFlieWJMCList();
            // Each name is found through its code's index, which relies on the two lists staying
            // paired position by position.
            Assert.Equal("外观设计简要说明", names[codes.IndexOf("130002")]);
            Assert.Equal("专利权无效宣告请求书", names[codes.IndexOf("101001")]);
        }
    }
}
