/*
 * Centralises the business codes, folder layout and lookup lists used across the layer. The paths
 * are built by concatenation: a type-specific base under the root, then the application number,
 * then an optional subfolder and code, each ending in a backslash. Most list getters come in
 * code/name pairs of equal length, such as 44 and 44, 11 and 11, 10 and 10, 7 and 7. Every getter
 * builds a new list from a local array on each call, so a caller may change its copy without
 * affecting anyone else.
 */
using System;
using System.Collections.Generic;
using Model;

namespace BLL
{
    public class ConstClass
    {
        /// <summary>
        /// These six-digit codes are compared as strings, so they must keep their exact text,
        /// leading digits included.
        /// </summary>
        public const string BIANMA_JUSHUHZ = "200113";
        public const string BIANMA_DAICHULIHZ = "200112";
        public const string BIANMA_SHENCHAXXTS = "200603";
        public const string BIANMA_HUIZHI = "200105";
        public const string BIANMA_HUIZHIFW = "200109";
        public const string BIANMA_NOT_RECEIVED_NOTICE = "200102";
        public const string BIANMA_RECEIVED_NOTICE = "200101";
        public const string BIANMA_NOT_RECEIVED_FS_NOTICE = "200902";
        public const string BIANMA_RECEIVED_FS_NOTICE = "200905";

		public const string BIANMA_NOT_RECEIVED_PCTNOTICE = "250301"; // "PCT未入库通知书";
		public const string BIANMA_RECEIVED_PCTNOTICE = "250302"; // "PCT已入库通知书";
        public const string BIANMA_QLYQS = "100001";
        public const string BIANMA_SMS = "100002";
		public const string BIANMA_WGTPZP = "130001";
		public const string BIANMA_SMSFT = "100003";
		/// <summary>
		/// Returned by Common.FormatDate when its input is not eight characters long.
		/// </summary>
		public const string NO_LIMIT_DATE = "1970-01-01";

		/// <summary>
		/// 获得案件基地的名称
		/// </summary>
		/// <returns></returns>
        public static string Get_Store_Base_Path(EmSQLX sqlx)
		{
            // An unlisted type keeps "", so the derived paths below then skip the type folder.
            string tag = "";
            switch (sqlx)
            {
                case EmSQLX.FMSQ: tag = @"\cases\inventions\"; break;
                case EmSQLX.WGSQ: tag = @"\cases\designs\"; break;
                case EmSQLX.XXSQ: tag = @"\cases\utility_models\"; break;

                case EmSQLX.PFSQ: tag = @"\cases\PCT_inventions\"; break;
                case EmSQLX.PXSQ: tag = @"\cases\PCT_utility\"; break;

                case EmSQLX.FSSQ: tag = @"\cases\Reexamination\"; break;
                case EmSQLX.WXSQ: tag = @"\cases\Invalidation\"; break;
                default: break;
            }
			return tag;
		}

        /// <summary>
        /// Example: root "D:\data", FMSQ, sqbh "123" gives "D:\data\cases\inventions\123\". The
        /// base path starts with a backslash, so root is expected without a trailing one.
        /// </summary>
        public static string Get_Project_FullPath(string root, EmSQLX sqlx, string sqbh)
        {
            return root + Get_Store_Base_Path(sqlx) + sqbh + "\\";
        }

		/// <summary>
		/// Adds "new\" under the project folder, for example "D:\data\cases\inventions\123\new\".
		/// </summary>
		public static string Get_XSQ_Case_FullPath(string root, EmSQLX sqlx, string sqbh)
		{
			return Get_Project_FullPath(root, sqlx, sqbh) + "new\\";
		}

        /// <summary>
        /// Case folders sit under "others\" with their own number, for example
        /// "...\123\others\A1\".
        /// </summary>
        public static string Get_ZJWJ_Case_FullPath(string root, EmSQLX sqlx, string sqbh, string ajbh)
		{
			return Get_Project_FullPath(root, sqlx, sqbh) + "others\\"  + ajbh + "\\";
		}

        /// <summary>
        /// Each code gets its own folder below the new-case folder.
        /// </summary>
        public static string Get_XSQ_SQWJ_Path(string root, EmSQLX sqlx, string sqbh, string bgdm)
		{
			return Get_XSQ_Case_FullPath(root, sqlx, sqbh) + bgdm + "\\";
		}

        public static string Get_ZJWJ_SQWJ_Path(string root, EmSQLX sqlx, string sqbh, string ajbh, string bgdm)
		{
			return Get_ZJWJ_Case_FullPath(root, sqlx, sqbh, ajbh) + bgdm + "\\";
		}

		/// <summary>
		/// Returns a path with no root, unlike the case paths, so callers must prefix their own
		/// base.
		/// </summary>
		public static string Get_Notice_Base_Path()
		{
			return @"\cases\notices\";
		}

        //根据电子申请库里面的该TZS的主键得到目录
		public static string Get_Notice_Path(string tzsbh)
		{
			return Get_Notice_Base_Path() + tzsbh + "\\"; 
		}

        //根据电子申请库里面的该TZS的主键得到目录
		public static string Get_Notice_Attachment_Path(string tzsbh)
		{
			// The number appears twice, so "T1" gives "\cases\notices\T1\T1\".
			return Get_Notice_Path(tzsbh) + tzsbh + "\\";
		}

        /// <summary>
        /// 增加检测排除的BGDM
        /// </summary>
        public static List<string> GetCheckPagesBGDMList()
        {
            // Holds 44 codes. Every code in GetNeedImportPDFAndCreateBGDMList and
            // GetProveFlieBGDMList also appears here.
            String[] st = {
							"100006","100007","100008","100009",
							"100010","100011","100012","100013",
							"100015","100016","100017","100018",
							"100019","100020","100023","100027",
							"100032","100033","100037","100601",
							"100701","110301","110401","120701",
							"150103","150104","100021","150105",
							"100039","100030","150107",
							"100103","100104","100105","100106",
							"100107","100108","100110","100111",
							"100112","100120","100121","100122",
							"150106"
							};
            return new List<string>(st);
        }

        //将此处BGDM转为WJMC
        public static List<string> GetCheckPagesWJMCList()
        {
            // Holds 44 names, the same count as GetCheckPagesBGDMList, so index-based pairing
            // lines up in length.
            String[] st = {
							"补正书", "专利代理委托书","费用减缓请求书","延长期限请求书",
							"恢复权利请求书","意见陈述书(关于费用)","意见陈述书",
                            "撤回专利申请声明", "更正错误请求书", "著录项目变更申报书",
                            "中止程序请求书", "撤回优先权声明", "强制许可请求书",
                            "强制许可使用费数额裁决请求书", "遗传资源来源披露登记表",
                            "向外国申请专利保密审查请求书", "专利文档查阅复制请求书",
                            "重新获取查询密码请求书", "电子申请通知书复制请求书",
                            "放弃专利权声明", "专利权评价报告请求书",
                            "发明专利请求提前公布声明","实质审查请求书",
                            "实用新型专利检索报告请求书",
                            "补交修改文件的译文或修改文件",
                            "改正优先权要求请求书",
                            "中英文委托书",
                            "改正译文错误请求书",
                            "纸件申请转电子申请请求书",
                            "办理证明文件请求书",
                            "恢复优先权要求请求书",
							"不丧失新颖性证明", "著录项目变更理由证明",
							"专利管理机关处理决定", "人民法院判决书", "信函",
                            "其他证明文件", "费用减缓证明", "生物材料存活证明",
                            "优先权转让证明", "生物材料保藏证明", "实质审查参考资料",
                            "申请权转让证明", "关于微生物保藏的说明"
							  };
            return new List<string>(st);
        }

        /// <summary>
        /// 需要检查的文件选取
        /// </summary>
        public static List<string> GetNeedFlieBGDMList()
        {
          
            // Each code corresponds by position to an entry in GetNeedFlieWJMCList.
            String[] st = {BIANMA_QLYQS,BIANMA_SMS, "110101", "130101",
						BIANMA_WGTPZP,"130002",
						"120101", "150101", "150102","100901","101001"};
            return new List<string>(st);
        }

		//将此处BGDM转为WJMC
        /// <summary>
        /// 需要检查的文件选取
        /// </summary>
        public static List<string> GetNeedFlieWJMCList()
        {

            // Holds 11 names, matching the 11 codes above. The seven entries of GetQQSWJMCList are
            // a subset of them.
            String[] st = {"权利要求书", "说明书", "发明专利请求书", "外观设计专利请求书", "外观设计图片或照片",
						"外观设计简要说明", "实用新型专利请求书", 
						"国际申请进入中国国家阶段声明（PCT发明）", "国际申请进入中国国家阶段声明（PCT新型）","复审请求书","专利权无效宣告请求书"};
            return new List<string>(st);
        }


        //英文以正常手段导入的BGDM(查询时过滤用，实质上附件中没有附件信息)
        public static List<string> GetCanNotDeleteFileBGDMList()
        {

            // Both lists in this pair are empty, so a filter built from them excludes nothing.
            String[] st = {};
            return new List<string>(st);
        }

		//将此处BGDM转为WJMC
        public static List<string> GetCanNotDeleteFileWJMCList()
        {

            String[] st = {};
            return new List<string>(st);
        }

        /// <summary>
        /// 无数核查显示所用
        /// </summary>
        public static List<string> GetWuShuBGDMList()
        {
            // These five codes are also the first five entries of Get_Filter_BGDM_List.
            String[] st = {   BIANMA_QLYQS, BIANMA_SMS, BIANMA_SMSFT,
                              "100004","100005"};
            return new List<string>(st);
        }

        /// <summary>
        /// 无数核查显示所用
        /// </summary>
        public static List<string> GetWuShuWJMCList()
        {
            // Five names, one for each of the five codes in GetWuShuBGDMList, in the same order.
            String[] st = {"权利要求书", "说明书", "说明书附图","说明书摘要","摘要附图"};
            return new List<string>(st);
        }

        public static List<string> GetNeedImportTextBGDMList()
        {
            // A single code paired with the single name in GetNeedImportTextWJMCList.
            String[] st = {"100117"};
            return new List<string>(st);
        }

        public static List<string> GetNeedImportTextWJMCList()
        {
            String[] st = { "核苷酸或氨基酸序列表计算机可读载体" };
            return new List<string>(st);
        }

        public static List<string> GetNeedImportPDFAndCreateBGDMList()
        {
            // Ten codes paired with the ten names in GetNeedImportPDFAndCreateWJMCList.
            String[] st = {"100103","100104","100105",
							"100106","100108","100111",
							"100112","100120","100121",
							"100122"};
            return new List<string>(st);
        }

        public static List<string> GetNeedImportPDFAndCreateWJMCList()
        {
            String[] st = { "不丧失新颖性证明", "著录项目变更理由证明",
							"专利管理机关处理决定", "人民法院判决书",
							"其他证明文件", "生物材料存活证明",
							"优先权转让证明", "生物材料保藏证明", "实质审查参考资料",
							"申请权转让证明"};
            return new List<string>(st);
        }

        public static List<string> GetNeedImportPDFWordBGDMList()
        {
            // Ten codes paired with the ten names that follow.
            String[] st = {"100102","100113","100114",
                            "100115","100118",
                            "100119","100125",
                            "150120","150121",
                            "150122"};
            return new List<string>(st);
        }

        public static List<string> GetNeedImportPDFWordWJMCList()
        {
            String[] st = {"申请文件副本","优先权转让证明中文本",
							"经证明的在先申请文件副本","经证明的在先申请文件副本首页译文",
							"原案申请副本","国内优先权在先申请文件副本",
							"原文","原案国际公布文本副本","原案中文副本",
							"经确认的国际申请文件副本"};
            return new List<string>(st);
        }

        public static List<string> GetQQSBGDMList()
        {
            // These seven codes are all contained in GetNeedFlieBGDMList, without its first two or
            // its two 130-prefixed design-image codes.
            String[] st = {"110101", "120101", "130101", 
									"150101", "150102","100901","101001"};
            return new List<string>(st);
        }

        public static List<string> GetQQSWJMCList()
        {
            String[] st = {"发明专利请求书", "实用新型专利请求书"
									 , "外观设计专利请求书", "国际申请进入中国国家阶段声明（PCT发明）",
								"国际申请进入中国国家阶段声明（PCT新型）","复审请求书",
								"专利权无效宣告请求书"};
            return new List<string>(st);
        }

		public static string GetDeletedXmlPath()
		{
            // Resolved against the executable's folder at call time, not against the current
            // working directory.
            return System.Windows.Forms.Application.StartupPath + @"\Config\Deleted.xml";
		}

        public static List<string> GetHuiZhiTZSDMList()
        {
            // The four receipt codes line up with the four names in GetHuiZhiTZSMCList.
            String[] st = { BIANMA_HUIZHI, BIANMA_HUIZHIFW, 
                            BIANMA_DAICHULIHZ, BIANMA_JUSHUHZ };
            return new List<string>(st);
        }

        /// <summary>
        /// 通知书文件类型显示的文件
        /// </summary>
        public static List<string> GetHuiZhiTZSMCList()
        {
            String[] st = { "电子申请回执", "电子申请回执(复审无效)",
                            "电子申请待处理回执", "电子申请拒收回执" };
            return new List<string>(st);
        }

        public static List<string> Get_Verify_KeyWord_List()
        {
            // Each call returns a new list of the recognised verification keywords.
            List<string> lst = new List<string>();

            lst.Add("required");
            lst.Add("type");
            lst.Add("length");
            lst.Add("inset");
            lst.Add("include");
            lst.Add("notinclude");
            lst.Add("have");
            lst.Add("nothave");
            lst.Add("equals");
            lst.Add("notequals");
            lst.Add("@equals");
            lst.Add("@notequals");
            lst.Add("@equals_subnodes");
            lst.Add("@notequals_subnodes");
            lst.Add("allyesornot");
            lst.Add("@alltrue");
            lst.Add("sequence");
            lst.Add("allyesornot_subnodes");
            lst.Add("@manyone");
            lst.Add("doalltrue");
			lst.Add("length_equals");
			lst.Add("equals_part");
			lst.Add("notequals_part");
			lst.Add("comparetime");
			lst.Add("comparestring");
			lst.Add("exec");// 脚本语句
            lst.Add("regex");


            return lst;
        }

		public static Dictionary<string,string> Get_Verify_SetItem_List()
		{
			Dictionary<string, string> dicSetList = new Dictionary<string, string>();
			// Each value is a comma-separated set held as one string, so callers must split it
			// themselves. The keys are distinct, so Add does not throw.
			string country = "US,JP,CN";// 美国，日本，中国
			dicSetList.Add("country", country);
			string area = "Beijing,Shanghai";
			dicSetList.Add("area", area); // 地区
			string sqrlx = "1,2,3,4,5";// 申请人类型
			dicSetList.Add("sqrlx", sqrlx);
			return dicSetList;
		}

        /// <summary>
        /// 需要BGDM过滤的文件选取
        /// </summary>
        public static List<string> Get_Filter_BGDM_List()
        {

			// Holds 32 codes, beginning with the whole WuShu list.
			String[] st = {   BIANMA_QLYQS, BIANMA_SMS, BIANMA_SMSFT,
                              "100004","100005","130002","150145","100023","150106",
                              "100901","150123","150127","150125","150128","150129",
                              "150130","150131","150132","150133","150134","150135",
                              "150136","150137","150138","150139","150140","150141",
                              "150142","150143","150144","150147","150148"};
            return new List<string>(st);
        }

        /// <summary>
        /// 检查时，需要根据此证明来显示对应的PDF页码
        /// 特点：需要有电子申请通知信息，并且该BGDM/WJMC导入了PDF文件
        /// </summary>
        public static List<string> GetProveFlieBGDMList()
        {
            // Ten codes, all of them also present in GetCheckPagesBGDMList.
            String[] st = {"100103","100104","100105","100106",
						   "100108","100110","100111","100112",
						   "100120","100122"};
            return new List<string>(st);
        }
    }
}
