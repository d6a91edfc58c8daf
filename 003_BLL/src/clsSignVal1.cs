/*
 * Checks a patent filing case (案卷) before it is signed and sent, and returns one text of Chinese
 * error messages. checkSign is the entry point. It reads the split request-book list, keeps the
 * case's request-book files in sqwjList and the data root in appPath, and then runs the schema,
 * folder, file-name, title, applicant, agency, number and seal checks in turn. Many helpers do not
 * return their findings; they append them to the shared totalMeg field, and file-name findings go
 * to fileNameMeg. Several helpers reload the shared xmlQqs document from sqwjList[0], so checkSign
 * must set sqwjList and appPath before any of them runs. totalMeg and fileNameMeg are only ever
 * appended to, so messages build up across calls on one instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Model;
using Utility;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using DAL;
using System.Text.RegularExpressions;
namespace BLL
{
    public class clsSignVal1
    {
        /// <summary>
        /// Receives the text of every request-book entry that getQqsList reads. Nothing in this
        /// class removes items, so the list grows with each checkSign call on the same instance.
        /// </summary>
        ArrayList list = new ArrayList();
        /// <summary>
        /// Data-access object that supplies the case's file lists. checkSign, checkQqsNo and
        /// checkCertName query it by case number.
        /// </summary>
        readonly DAL.IShenQingWJ sqwj = new DAL.IShenQingWJ();
        /// <summary>
        /// Accumulated error text. Most checks append to it instead of returning a message, and
        /// checkSign adds it after the returned messages. It is only appended to and is never reset
        /// here.
        /// </summary>
        string totalMeg = "";
        /// <summary>
        /// All files of the case. checkQqsNo and checkCertName each fetch it again, overwriting the
        /// old value, before they loop over it.
        /// </summary>
        List<ShenQingWJ> sqwjListAll = null;
        /// <summary>
        /// The case's request-book files, filled by checkSign before any check runs. The helpers
        /// treat element 0 as the request book and read its form code and stored path from it.
        /// </summary>
        List<ShenQingWJ> sqwjList = null;
        /// <summary>
        /// Local data root that stored file paths (CUNCHULJ) are appended to. It is set from
        /// checkSign's DataPath argument.
        /// </summary>
        string appPath = "";
        /// <summary>
        /// Shared request-book document. checkFmMc, checkDelegate, checkSqPeople, checkFjQqs and
        /// checkQqsFileNum each reload it from the request-book path before reading it, and
        /// checkSqrLx reads it as its caller loaded it.
        /// </summary>
        XmlDocument xmlQqs = new XmlDocument();
        /// <summary>
        /// File-name findings from checkPageCount; checkSign puts them at the head of its result.
        /// </summary>
        string fileNameMeg = "";

        /// <summary>
        /// 获取拆分后请求书NPL列表
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string getQqsList(string path)
        {
            // Builds a quoted, comma-separated list. Entries A and B give "'A','B'", a single
            // entry gives "'A'", and no entries give an empty string. checkSign passes the same
            // string to the data layer and to checkQqsNo, which matches form codes against it by
            // substring.
            string npls = "";

            XmlDocument xdXml = new XmlDocument();
            // With XmlResolver set to null, loading does not fetch external DTDs or entities.
            // Every load in this class sets it the same way.
            xdXml.XmlResolver = null;
            xdXml.Load(path);
            // Reads only the 请求书 children of a 发明请求书列表 root; a file with any other root yields an
            // empty list.
            XmlNodeList xndDoc = xdXml.SelectNodes("发明请求书列表/请求书");
            foreach (XmlNode xnItem in xndDoc)
            {
                list.Add(xnItem.InnerText);
                if (npls != "")
                    npls += ",'" + xnItem.InnerText + "'";
                else
                    npls = "'" + xnItem.InnerText + "'";
            }
            return npls;
        }
        /// <summary>
        /// 验证案卷
        /// </summary>
        /// <param name="curSQLF">待签名文件对象</param>
        /// <param name="path">签名文献本地路径</param>
        /// <param name="code">用户注册代码</param>
        /// <param name="DataPath">请求书xml本地路径</param>
        /// <param name="listPath">申请文件总包路径</param>
        /// <param name="curCertName">证书持有人中文名 证书中常用名为中文名的取中文名的值 否则为空</param>
        /// <returns></returns>
        public string checkSign(ShenQingListFiles curSQLF, string path, string code, string DataPath, string listPath, string curCertName)
        {
            string result = "";
            string msg = "";

            // These three assignments sit outside the try block, so an exception here reaches the
            // caller unlogged. They must come first because most of the checks below read appPath
            // and sqwjList[0].
            string qqsList = getQqsList(path);
            appPath = DataPath;
            sqwjList = sqwj.GetSQFileList(curSQLF.AJ.ANJUANBH, qqsList);
            try
            {
                //验证数据项
                clsValDtdandSchema valSchema = new clsValDtdandSchema(Application.StartupPath
                    + "\\Config\\ValDtdOrSchema.xml", Application.StartupPath + "\\template\\");
                // A non-empty schema result goes into totalMeg rather than result, so it appears
                // after the returned messages.
                msg = valSchema.checkXml(curSQLF, Application.StartupPath);
                if (msg != "")
                {
                    totalMeg += "案卷" + curSQLF.AJ.ANJUANMC + "-----的文件存在以下验证错误信息，请更正后再签名发送" + System.Environment.NewLine + msg;
                }

                //目录结构验证
                msg = deleteDir(listPath);
                if (msg == "error")
                {
                    totalMeg = totalMeg + System.Environment.NewLine + "案卷" + curSQLF.AJ.ANJUANMC
                        + "-----案卷包内容和list文件内容不一致，请更正后再签名发送";
                }
                else if (msg != "")
                {
                    totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                        + curSQLF.AJ.ANJUANMC + "-----案件" + msg + "和list文件格式不一致，请确认是否保存";
                }
                //验证页数
                checkPageCount(curSQLF, listPath);
                // result starts with the file-name messages; returned messages are later appended
                // after a newline.
                result = fileNameMeg;//文件名验证
                // A case whose type text is not "ZJWJ" gets the full request-book checks. ZJWJ
                // cases take the else branch instead, which checks the translation file count,
                // application numbers and the claims and description layout.
                if (curSQLF.AJ.ANJUANLX.ToString() != "ZJWJ")
                {
                    checkFmMcAll(curSQLF, listPath, DataPath);
                    //验证附加文件
                    checkFjQqs(curSQLF, listPath);

                    //是否包括请求书文件
                    if (!(sqwjList.Count > 0))
                    {
                        totalMeg = totalMeg + System.Environment.NewLine + "案卷" + curSQLF.AJ.ANJUANMC
                            + "-----案卷中不包含请求书，请更正后再签名发送";
                        return (result + System.Environment.NewLine + totalMeg);
                    }
                    // From here on, each non-empty returned text is appended to result. Checks
                    // that return an empty string report through totalMeg instead.
                    msg = checkFmMc(curSQLF, listPath);
                    if (msg != "")
                    {
                        result = result + System.Environment.NewLine + msg;
                    }
                    //申请人
                    msg = checkDelegate(curSQLF);
                    if (msg != "")
                    {
                        result = result + System.Environment.NewLine + msg;
                    }
                    //请求书中填写了代理机构和代理人
                    msg = checkSqPeople(curSQLF);
                    if (msg != "")
                    {
                        result = result + System.Environment.NewLine + msg;
                    }
                    //图片验证
                    msg = checkPictureOnly(curSQLF, listPath);
                    if (msg != "")
                    {
                        result = result + System.Environment.NewLine + msg;
                    }
                    //Qqms号码验证
                    msg = checkQqsNum(curSQLF.AJ.ANJUANBH, curSQLF.AJ.ANJUANMC, qqsList);
                    if (msg != "")
                    {
                        result = result + System.Environment.NewLine + msg;
                    }
                    //代理机构验证
                    msg = checkQqsCode(code, DataPath, curSQLF.AJ.ANJUANMC, curCertName);
                    if (msg != "")
                    {
                        result = result + System.Environment.NewLine + msg;
                    }
                    // checkGuoJiGBH returns false both for a number that fails the pattern and
                    // when its lookup throws. In the second case totalMeg already carries the
                    // exception text as well.
                    if (!checkGuoJiGBH(code, DataPath, curSQLF.AJ.ANJUANMC))
                        result = result + System.Environment.NewLine + "案卷-----" + curSQLF.AJ.ANJUANMC + "中的【国际申请进入中国国家阶段声明】国际公布号不符合规则！";
                    //填写内容和文件内容一致性验证

                    msg = checkQqsFileNum(curSQLF, listPath, DataPath);
                    if (msg != "")
                    {
                        result = result + System.Environment.NewLine + msg;
                    }

                    msg = checkPCTNo(curSQLF.AJ.ANJUANMC, listPath, curSQLF.SQXX.ShenQingLX);
                    if (msg != "")
                    {
                        result = result + System.Environment.NewLine + msg;
                    }
                }
                else
                {
                    //验证翻译件是否改错
                    msg = checkZJTranslateSQS100039(curSQLF.AJ);
                    if (msg != "")
                    {
                        result = result + System.Environment.NewLine + msg;
                    }
                    //验证请求书中申请号和list中的申请号是否一致

                    msg = checkQqsNo(curSQLF.AJ.ANJUANBH, curSQLF.AJ.ANJUANMC, DataPath, qqsList, listPath, curSQLF.SQXX.ShenQingLX);
                    if (msg != "")
                    {
                        result = result + System.Environment.NewLine + msg;
                    }
                    //验证图片是否是单一的图片
                    msg = checkPictureOnlyZj(curSQLF, listPath);
                    if (msg != "")
                    {
                        result = result + System.Environment.NewLine + msg;
                    }
                }
                //验证请求书和对应的查验业务类型和证书常用名
                msg = checkCertName(curSQLF.AJ.ANJUANBH, curSQLF.AJ.ANJUANMC, DataPath, qqsList, listPath, curCertName);
            }
            catch (System.Exception ex)
            {
                // Any exception ends the remaining checks. The failure text is added to result,
                // and the totalMeg gathered up to that point is still appended below.
                LogHelper.BusinessError("操作失败-----------",ex);
                result += "验证签名失败！" + ex.Message;
            }
            // Final layout: result (file names, then returned messages), followed by totalMeg on a
            // new line when there is accumulated text.
            if (totalMeg != "")
                return result + System.Environment.NewLine + totalMeg;
            else
                return result;
        }
        /// <summary>
        /// 检查纸转电申请 翻译件 只能有一个文件
        /// </summary>
        /// <param name="anJuan"></param>
        /// <returns></returns>
        private string checkZJTranslateSQS100039(AnJuan anJuan)
        {
            string result = "";
            if (anJuan.ANJUANLX == EmAJLX.ZJWJ)
            {
                // The count covers every file in the case, including the translation itself. A
                // case with the Global.BGDM100039 form plus any other file gets the message; a
                // case holding that file alone passes.
                int shenQingWJNum = anJuan.Files.Count;
                foreach (var file in anJuan.Files)
                {
                    //“转申请翻译件”文件也算进去了，如果案卷里有翻译件文件就放翻译件文件里面，没有就算文件数量1
                    if (file.BIAOGEDM.Equals(Global.BGDM100039, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (shenQingWJNum > 1)
                        {
                            result = "纸件转电子申请请求书所在的案卷中只能有一个文件。";
                            return result;
                        }

                    }
                }
            }
            return result;
        }

        private string checkQqsNum(Guid ajBH, string ajNo, string dm)
        {
            BLL.Models.ShenQingWJS sqwjbll = new BLL.Models.ShenQingWJS();
            List<ShenQingWJ> listSQWJS = sqwjbll.GetSQFileList(ajBH);
            // Compares each pair of files once, because j starts after i, and appends one message
            // per pair with equal form codes. Three files of one form make three pairs and so
            // three messages.
            for (int i = 0; i < listSQWJS.Count; i++)
            {
                ShenQingWJ sqwj = listSQWJS[i];
                for (int j = i + 1; j < listSQWJS.Count; j++)
                {
                    ShenQingWJ sqwj2 = listSQWJS[j];
                    if (sqwj.BIAOGEDM.Equals(sqwj2.BIAOGEDM))
                        totalMeg = totalMeg + System.Environment.NewLine + "案卷" + ajNo + "-----中包含多个" + sqwj2.WENJIANMC + "，请更正后再签名发送！";
                }
            }
            return "";
        }

        /// <summary>
        /// 验证请求书与申请人的组织机构代码是否一致
        /// </summary>
        /// <param name="code">用户注册代码</param>
        /// <param name="Path">请求书所在路径</param>
        /// <param name="ajName">案卷名称</param>
        /// <returns></returns>
        private string checkQqsCode(string code, string Path, string ajName, string curCertName)
        {
            string result = "";
            // sqwjList[0] is taken as the request book. SQLX turns its form code into the root
            // element name used in the XPaths of getCodeMeg.
            string name = SQLX(sqwjList[0].BIAOGEDM);
            // Each "doc" or "DOC" in the stored path becomes "xml", so a .doc entry points to its
            // .xml counterpart. The replacement applies anywhere in the path, not only to the
            // extension.
            string path = sqwjList[0].CUNCHULJ.Replace("doc", "xml").Replace("DOC", "xml");
            result = getCodeMeg(name, Path + path, code, sqwjList[0].BIAOGEDM, curCertName);
            // getCodeMeg writes its findings to totalMeg with the generic 该案卷的 prefix and returns
            // an empty string on every path, so this method also yields an empty string.
            return result.Replace("该案卷的", "案卷" + ajName + "-----");
        }
        #region 获取请求书中的申请人的用户注册代码或代理机构代码
        /// <summary>
        /// 获取请求书中的申请人的用户注册代码或代理机构代码
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="path"></param>
        /// <returns></returns>

        private string getCodeMeg(string Name, string path, string Code, string Bgdm, string curCertName)
        {
            // path is the request book's XML file, Name its root element from SQLX, Code the
            // user's registration code, and Bgdm the form code that picks where the applicant code
            // is found.
            XmlDocument xdXml = new XmlDocument();
            xdXml.XmlResolver = null;
            xdXml.Load(path);
            // When the request book gives an agency code, only that code is compared with Code.
            // The applicant-based lookups below run only when the agency code is empty.
            string result = xdXml.SelectSingleNode(Name + "/专利代理机构/代码").InnerText;
            //校验代理机构注册代码
            if (result == "")
            {
                XmlNode Daibiao = null;
                XmlNode tempNode = null;
                string daibiao = "";
                string CodeZhengshu = "";
                /*
				 * 增加复审和无效请求书的注册代码校验
				 * 复审和无效请求书的请求人和一般的组织机构注册表不一致。
				 */
                if (Bgdm == Global.BGDM100901 || Bgdm == Global.BGDM101001)
                {
                    if (Bgdm == Global.BGDM100901)//复审请求书中的注册代码在“复审请求人/申请人/第一申请人/用户代码”节点
                    {
                        tempNode = xdXml.SelectSingleNode(Name + "/复审请求人/申请人/第一申请人/用户代码");
                        if (tempNode == null)
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "该案卷的用户注册代码和证书代码不一致或注册用户不是代表人，请更正后再签名发送";
                            // A missing node is reported once; the remaining checks of checkSign go on.
                            return "";
                        }
                        CodeZhengshu = tempNode.InnerText;
                    }
                    if (Bgdm == Global.BGDM101001)//无效请求书中的注册代码在“无效宣告请求人/申请人/用户代码”节点
                    {
                        tempNode = xdXml.SelectSingleNode(Name + "/无效宣告请求人/申请人/用户代码");
                        if (tempNode == null)
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "该案卷的用户注册代码和证书代码不一致或注册用户不是代表人，请更正后再签名发送";
                            return "";
                        }
                        CodeZhengshu = tempNode.InnerText;
                    }
                    if (Code != CodeZhengshu)
                    {
                        totalMeg = totalMeg + System.Environment.NewLine + "该案卷的用户注册代码和证书代码不一致或注册用户不是代表人，请更正后再签名发送";
                    }
                    else
                        return "";
                }



                /*
				 * 修改注册代码校验方式
				 * 增加各种请求书类型的识别。
				 */
                if (Bgdm == Global.BGDM110101 || Bgdm == Global.BGDM120101 || Bgdm == Global.BGDM130101)
                {
                    // For ordinary invention, utility model and design requests, 代表人 holds the
                    // representative's order number. For the national-phase declarations it sits
                    // under 特别声明为代表人. Any other form code leaves daibiao empty.
                    Daibiao = xdXml.SelectSingleNode(Name + "/代表人");
                    if (Daibiao != null)
                        daibiao = Daibiao.InnerText;
                }

                if (Bgdm == Global.BGDM150101 || Bgdm == Global.BGDM150102)
                {
                    Daibiao = xdXml.SelectSingleNode(Name + "/代表人/特别声明为代表人");
                    if (Daibiao != null)
                        daibiao = Daibiao.InnerText;
                }
                // An empty value or "1" selects the first applicant, whose user code is then
                // compared.
                if (daibiao == "" || daibiao == "1")//不存在代表人 或者 代表人为第一申请人
                {
                    /*
					 * 复审和无效请求不需要代表人，但是其注册代码一般组织机构注册表中请求书不一致。所以要分开进行校验。
					 * 但是，专利代理机构的代理人不能进行复审请求声明，那些代理人填入的请求书中复审和无效请求不需要代表人，其注册代码需要校验。
					 */
                    tempNode = xdXml.SelectSingleNode(Name + "/申请人/第一申请人/用户代码");
                    if (tempNode == null)
                    {
                        totalMeg = totalMeg + System.Environment.NewLine + "该案卷的用户注册代码和证书代码不一致或注册用户不是代表人，请更正后再签名发送";
                        return "";
                    }
                    CodeZhengshu = tempNode.InnerText;
                }
                else
                {
                    /*
					 * 复审和无效请求不需要代表人，但是其注册代码一般组织机构注册表中请求书不一致。所以要分开进行校验。
					 * 但是，专利代理机构的代理人不能进行复审请求声明，那些代理人填入的请求书中复审和无效请求不需要代表人，其注册代码需要校验。
					 */
                    tempNode = xdXml.SelectSingleNode(Name + "/申请人/其他申请人[@顺序=" + (Convert.ToInt32(daibiao) - 1) + "]/用户代码");
                    if (tempNode == null)
                    {
                        totalMeg = totalMeg + System.Environment.NewLine + "该案卷的用户注册代码和证书代码不一致或注册用户不是代表人，请更正后再签名发送";
                        return "";
                    }
                    CodeZhengshu = tempNode.InnerText;
                }
                // A mismatch adds one message for the case; a match adds nothing.
                if (Code != CodeZhengshu)
                {
                    totalMeg = totalMeg + System.Environment.NewLine + "该案卷的用户注册代码和证书代码不一致或注册用户不是代表人，请更正后再签名发送";
                }
            }
            else
            {
                if (Code != result)
                {
                    totalMeg = totalMeg + System.Environment.NewLine + "该案卷的用户注册代码和证书代码不一致或注册用户不是代表人，请更正后再签名发送";
                }
            }
            return "";
        }

        #endregion

        /// <summary>
        /// 验证后请求书和待签名文件的关系
        /// </summary>
        /// <param name="curSQLF"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private string checkQqsNo(Guid ajBH, string name, string Path, string bgdm, string listPath, EmSQLX sqlx)
        {            /*
			 * 增加电子申请文件总包内list文件中请求书申请号和请求书中的申请号的一致性校验。
			 * 国请是申请文件总包中的请求书申请号元素即为定义为“申请号(Application No.)”元素
			 * 非国请的请求书申请号元素即为定义为“申请号”元素。
			 */
            XmlDocument xdXml2 = new XmlDocument();
            xdXml2.XmlResolver = null;
            // list.xml is the package manifest, and SHENQINGH is the application number that
            // numbered files must carry. A missing SHENQINGH node makes InnerText throw.
            xdXml2.Load(listPath + "\\list.xml");
            string shenqingNO = xdXml2.SelectSingleNode("data-bus/QINGQIUXX/SHENQINGH").InnerText;
            #region 国际分案请求书中的申请号校验
            // For ZLFJ and ZLGJSR cases, an empty application number falls back to GUOJISQH, and
            // that value must pass CheckPCTsqh. With no GUOJISQH node the value stays empty, fails
            // the length test and adds the message. When SHENQINGH is filled, a non-empty GUOJISQH
            // is still format-checked.
            if (sqlx == EmSQLX.ZLFJ || sqlx == EmSQLX.ZLGJSR)
            {
                if (String.IsNullOrEmpty(shenqingNO))
                {
                    if (xdXml2.SelectSingleNode("data-bus/QINGQIUXX/GUOJISQH") != null)
                        shenqingNO = xdXml2.SelectSingleNode("data-bus/QINGQIUXX/GUOJISQH").InnerText;
                    if (!CheckPCTsqh(shenqingNO))
                        totalMeg += "\r\n案卷" + name + "-----的国际申请号不符合标准，请更正后再签名发送";

                }
                else //判断申请号和国际申请号是否一致
                {
                    if (xdXml2.SelectSingleNode("data-bus/QINGQIUXX/GUOJISQH") != null && (xdXml2.SelectSingleNode("data-bus/QINGQIUXX/GUOJISQH").InnerText != ""))
                    {
                        string sqno = xdXml2.SelectSingleNode("data-bus/QINGQIUXX/GUOJISQH").InnerText;
                        if (!CheckPCTsqh(sqno))
                            totalMeg += "\r\n案卷" + name + "-----的国际申请号不符合标准，请更正后再签名发送";
                    }
                }
            }
            #endregion
            // The GESHILX values are joined as ",.DOC,.XML,…" and searched in upper case. Any DOC
            // together with any PDF gives the mixed-format message.
            XmlNodeList mark = xdXml2.SelectNodes("data-bus/WENJIANBYSXX/BAONEIWJXX/GESHILX");
            string markString = "";
            foreach (XmlNode item in mark)
            {
                markString += "," + item.InnerText;
            }
            if (markString.ToUpper().IndexOf("DOC") >= 0 && markString.ToUpper().IndexOf("PDF") >= 0)
                totalMeg += "\r\n案卷" + name + "-----的申请文件不能同时包括WORD文件和PDF文件，请更正后再签名发送";

            XmlDocument xdXml = new XmlDocument();
            xdXml.XmlResolver = null;
            ArrayList arrPath = new ArrayList();
            bool allNumbersFilled = true;
            // Loops over every file of the case. It skips PDF and TXT paths, paths whose XML file
            // does not exist, and files whose form code occurs as a substring of the quoted
            // request-book list bgdm.
            sqwjListAll = sqwj.GetSQFileList(ajBH);
            string filePath = "";
            bool hasNumberNode = false;//如果没有填写任何附图 说明书文件，那肯定没有文字申请号存在此文件中
            foreach (ShenQingWJ sqwjLast in sqwjListAll)
            {
                filePath = Path + sqwjLast.CUNCHULJ.Replace("doc", "xml").Replace("DOC", "xml");
                if (filePath.Substring(filePath.Length - 3, 3).ToUpper() == "PDF" ||
                    filePath.Substring(filePath.Length - 3, 3).ToUpper() == "TXT" || !File.Exists(filePath))
                {
                    continue;
                }
                if (bgdm.IndexOf(sqwjLast.BIAOGEDM) >= 0)
                {
                    continue;
                }
                xdXml.Load(filePath);
                // Takes the first 专利号, 申请号 or 申请号或专利号 element anywhere in the file. A filled value
                // is collected; an empty one only clears allNumbersFilled.
                XmlNode xmlsq = xdXml.SelectSingleNode("//专利号 | //申请号 | //申请号或专利号");
                if (xmlsq != null)
                {
                    hasNumberNode = true;//查找到有此节点
                    if (!(xmlsq.InnerText == ""))
                    {
                        arrPath.Add(xmlsq.InnerText);
                    }
                    else
                        allNumbersFilled = false;
                }
            }
            // Three outcomes. If no number is filled but at least one node is empty, the
            // empty-number message is returned. Otherwise each collected number that differs from
            // SHENQINGH adds a mismatch message; for example, numbers N1 and N2 against SHENQINGH
            // N1 add one. If no file had any number node, the must-include message is returned.
            if (arrPath.Count == 0 && (!allNumbersFilled))
            {
                return "案卷" + name + "-----文件的申请号为空，请更正后再签名发送";
            }
            else
            {
                if (arrPath.Count > 0)
                {
                    for (int i = 0; i < arrPath.Count; i++)
                    {
                        if (arrPath[i].ToString() != shenqingNO)
                            totalMeg = totalMeg + System.Environment.NewLine + "案卷" + name + "-----文件的申请号不一致，请更正后再签名发送";
                    }
                }
                if (!hasNumberNode)
                {
                    return "案卷" + name + "-----必须包括带申请号的文件，请更正后再签名发送";
                }
                return "";
            }
        }

        /// <summary>
        /// 验证后请求书和待签名文件的关系
        /// </summary>
        /// <param name="curSQLF"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private string checkPCTNo(string name, string listPath, EmSQLX sqlx)
        {
            // Repeats the PCT-number block of checkQqsNo for the non-ZJWJ branch, so each branch
            // of checkSign runs that check once. Results go to totalMeg.
            XmlDocument xdXml2 = new XmlDocument();
            xdXml2.XmlResolver = null;
            xdXml2.Load(listPath + "\\list.xml");
            string shenqingNO = xdXml2.SelectSingleNode("data-bus/QINGQIUXX/SHENQINGH").InnerText;
            if (sqlx == EmSQLX.ZLFJ || sqlx == EmSQLX.ZLGJSR)
            {
                if (String.IsNullOrEmpty(shenqingNO))
                {
                    if (xdXml2.SelectSingleNode("data-bus/QINGQIUXX/GUOJISQH") != null)
                        shenqingNO = xdXml2.SelectSingleNode("data-bus/QINGQIUXX/GUOJISQH").InnerText;
                    if (!CheckPCTsqh(shenqingNO))
                        totalMeg += "\r\n案卷" + name + "-----的国际申请号不符合标准，请更正后再签名发送";

                }
                else //判断申请号和国际申请号是否一致
                {
                    if (xdXml2.SelectSingleNode("data-bus/QINGQIUXX/GUOJISQH") != null && (xdXml2.SelectSingleNode("data-bus/QINGQIUXX/GUOJISQH").InnerText != ""))
                    {
                        string sqno = xdXml2.SelectSingleNode("data-bus/QINGQIUXX/GUOJISQH").InnerText;
                        if (!CheckPCTsqh(sqno))
                            totalMeg += "\r\n案卷" + name + "-----的国际申请号不符合标准，请更正后再签名发送";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 校验国际申请号是否合法
        /// </summary>
        /// <param name="pctsqh"></param>
        /// <returns></returns>
        public bool CheckPCTsqh(string pctsqh)
        {
            /* 目前国际申请号表示为：“PCT/CN2012/000001”，要检验的是表示国际受理局（无需检验，只需长度达标）
            * 和提交年份是否有合适的数据，剩下六个数字是否有合适的数字。
            * 下面的算法只是根据这个字符串的合法性(须符合字符类型定义，字符串长度正确)返回正确或错误。
            */
            if (pctsqh.Length != 17 || !pctsqh.Contains("/"))
            {
                return false;
            }

            // After the length test, the text must split into exactly three parts of 3, 6 and 6
            // characters: "PCT/CN2012/000001" gives "PCT", "CN2012" and "000001". Those 15
            // characters plus two slashes make the required 17.
            string[] pcts = pctsqh.Split('/');
            if (pcts.Length != 3)
                return false;
            if (pcts[0].Length != 3 || pcts[1].Length != 6 || pcts[2].Length != 6)
                return false;
            string zfc = pcts[0];
            //PCT/CN2012/000012。长度为17
            for (int i = 0; i < zfc.Length; i++)
            {
                char ch = zfc[i];//定义字符
                // Only ASCII 'A'-'Z' and '0'-'9' pass; lowercase letters fail.
                if ((ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9'))
                    continue;
                else
                {
                    return false;
                }
            }
            // The same rule of uppercase letters and digits applies to each part in turn, and the
            // first bad character returns false. The year and serial are not checked beyond their
            // characters.
            zfc = pcts[1];
            for (int i = 0; i < zfc.Length; i++)
            {
                char ch = zfc[i];//定义字符
                if ((ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9'))
                    continue;
                else
                {
                    return false;
                }
            }
            zfc = pcts[2];
            for (int i = 0; i < zfc.Length; i++)
            {
                char ch = zfc[i];//定义字符
                if ((ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9'))
                    continue;
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 国家申请号，申请发明专利时共9位，申请实用新型、外观设计专利时共13位。
        /// 前面数位的数字分别乘以的系数的和对11取模，与最后一位校验位（X表示10）相等。
        /// </summary>
        /// <param name="sqh">申请号</param>
        /// <returns>是否通过检验</returns>
        public bool CheckGuoJiaSQH(string sqh)
        {
            // Spaces at either end are trimmed before the length test, and only 9 or 13 characters
            // pass.
            sqh = sqh.Trim();
            if (string.IsNullOrEmpty(sqh))
                return false;
            int len = sqh.Length;
            if (len != 9 && len != 13)
                return false;

            int sum = 0;
            int i = 0;
            // Each leading digit is weighted by i % 8 + 2, which gives 2 to 9 and then starts
            // again at 2 in a 13-character number. For "123456789" the sum is 1*2+2*3+…+8*9 = 240,
            // and 240 % 11 = 9 matches the final 9, so the number passes.
            for (; i < len - 1; i++)
            {
                char ch = sqh[i];
                if (!"0123456789".Contains(ch.ToString()))
                    return false;
                int ss = int.Parse(ch.ToString());
                sum += (i % 8 + 2) * ss;
            }
            int q = sum % 11;
            char zhifu = sqh[len - 1];
            if (!"0123456789X".Contains(zhifu.ToString()))
                return false;
            int s;
            // A remainder of 10 must be written as "X", because no digit can match it.
            if (zhifu == 'X')
            {
                s = 10;
            }
            else
                s = int.Parse(zhifu.ToString());
            return q == s;
        }
        /// <summary>
        /// 验证请求书和对应的查验业务类型和证书常用名
        /// </summary>
        /// <param name="curSQLF"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private string checkCertName(Guid ajBH, string name, string dataPath, string bgdm, string listPath, string curCertName)
        {
            string result = "";

            XmlDocument xdXml = new XmlDocument();
            xdXml.XmlResolver = null;
            ArrayList arrPath = new ArrayList();
            // Fetches all files of the case again into sqwjListAll. Each file has its own
            // try/catch, so a file that fails adds a 处理出错 message and the loop goes on.
            sqwjListAll = sqwj.GetSQFileList(ajBH);
            string Path = "";
            foreach (ShenQingWJ sqwjLast in sqwjListAll)
            {
                try
                {
                    Path = dataPath + sqwjLast.CUNCHULJ.Replace("doc", "xml").Replace("DOC", "xml");
                    // result holds the current path so that the catch can name the file that
                    // failed.
                    result = Path;
                    if (Path.Substring(Path.Length - 3, 3).ToUpper() == "PDF" ||
                        Path.Substring(Path.Length - 3, 3).ToUpper() == "TXT" || !File.Exists(Path))
                    {
                        continue;
                    }
                    xdXml.Load(Path);
                    //100013-实审费减缓请求书,100018-年费费减缓请求书,100601-专利费用减缓请求书
                    if (sqwjLast.BIAOGEDM != "100013" && sqwjLast.BIAOGEDM != "100018" && sqwjLast.BIAOGEDM != "100601")
                    {
                        XmlNode xmlsq = null;
                        if (sqwjLast.BIAOGEDM == "100037") //电子申请通知书复制请求书
                        {
                            xmlsq = xdXml.SelectSingleNode("/电子申请通知书复制请求书/专利权人或专利代理机构签章/签章");
                        }
                        else
                        {
                            xmlsq = xdXml.SelectSingleNode("//签章| //被委托人签章 ");
                        }

                        // The empty certificate-name test runs only after a readable XML file is
                        // loaded, so a case whose files are all skipped gets no such message. When
                        // the test fires it returns at once, and the remaining files are not
                        // checked.
                        if (curCertName == "" || curCertName == null)
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "签名证书中没有中文名称，请更新证书重新发送";
                            return totalMeg;
                        }
                        // A file without a seal node is skipped rather than reported.
                        if (xmlsq == null)
                        {
                            continue;
                        }
                        if (xmlsq.InnerText != curCertName)
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "案卷" + name + "-----中的" + sqwjLast.WENJIANMC + "签章名称与证书名称不符，请更正后再签名发送";
                        }

                    }
                    else
                    {
                        XmlNode xmlsq1 = null;//请求书的签章
                        XmlNode xmlsq2 = null;//图片数据的签章
                        if (sqwjLast.BIAOGEDM == "100013")//实审费减缓请求书
                        {
                            xmlsq1 = xdXml.SelectSingleNode("//申请人签章");
                        }
                        else if (sqwjLast.BIAOGEDM == "100018")//年费费减缓请求书
                        {
                            xmlsq1 = xdXml.SelectSingleNode("//申请人签章");
                        }
                        else
                        {
                            xmlsq1 = xdXml.SelectSingleNode("//全体专利权人签章");
                        }
                        xmlsq2 = xdXml.SelectSingleNode("//签章| //被委托人签章");
                        if (curCertName == "" || curCertName == null)
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "签名证书中没有中文名称，请更新证书重新发送";
                            return totalMeg;
                        }
                        // Both seals must exist for a comparison. The file is reported only when
                        // neither the applicant seal nor the image-data seal equals the
                        // certificate name.
                        if (xmlsq2 == null || xmlsq1 == null)
                        {
                            continue;
                        }
                        if (xmlsq2.InnerText != curCertName && xmlsq1.InnerText != curCertName)
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                + name + "-----中的" + sqwjLast.WENJIANMC + "签章名称与证书名称不符，请更正后再签名发送";
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogHelper.BusinessError("出错文件" + result + "\n签名验证签章信息 操作失败-----------",ex);
                    totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                        + name + "-----中的" + result + "处理出错!";
                }
            }
            return "";
        }


        /// <summary>
        /// 验证前请求书内填写目录和实际文件是否一致
        /// </summary>
        /// <param name="curSQLF">待签名文件对象</param>
        /// <param name="path">签名文献本地路径</param>
        /// <param name="QqsPath">签名文献本地路径</param>
        /// <returns></returns>
        private string checkQqsFileNum(ShenQingListFiles curSQLF, string listPath, string QqsPath)
        {
            //@@@必须存在请求书文件

            string PathQqs = QqsPath + sqwjList[0].CUNCHULJ.Replace("doc", "xml").Replace("DOC", "xml");
            string BiaogeDM = sqwjList[0].BIAOGEDM;

            try
            {
                xmlQqs.XmlResolver = null;
                // Review and invalidation requests skip every check here and return an empty
                // string.
                if (BiaogeDM != Global.BGDM100901 && BiaogeDM != Global.BGDM101001)
                {
                    xmlQqs.Load(PathQqs);
                    XmlDocument xdListXml = new XmlDocument();
                    XmlNodeList xndSQWJBYSXX ;
                    xdListXml.XmlResolver = null;
                    xdListXml.Load(listPath + "\\list.xml"); //校验唯一性
                                                             //获取需要验证的文件类型
                    XmlNodeList mark = xdListXml.SelectNodes("data-bus/WENJIANBYSXX/BAONEIWJXX/GESHILX");
                    string markString = "";
                    foreach (XmlNode item in mark)
                    {
                        markString += "," + item.InnerText;
                    }
                    if (markString.ToUpper().IndexOf("DOC") >= 0 && markString.ToUpper().IndexOf("PDF") >= 0)
                        totalMeg += "\r\n案卷" + curSQLF.AJ.ANJUANMC + "-----的申请文件不能同时包括WORD文件和PDF文件，请更正后再签名发送";

                    //获取申请文件和请求书的待比较文件
                    string markNum = "";
                    string markNum1 = "";
                    // bglb lists the application files the request book declares and bglbADD its
                    // additional files. Together they must match the number of BAONEIWJXX entries
                    // in list.xml; for example, 3 declared plus 1 additional against 5 package
                    // entries gives the count message.
                    XmlNodeList bglb = xmlQqs.SelectNodes(SQLX(BiaogeDM) + "/申请文件清单/申请文件信息/申请文件");
                    XmlNodeList bglbADD = xmlQqs.SelectNodes(SQLX(BiaogeDM) + "/附加文件清单/附加文件");

                    if (bglb.Count == 0 && bglbADD.Count == 0)
                    {
                        totalMeg = totalMeg + "\r\n案卷" + curSQLF.AJ.ANJUANMC + "-----中的文件清单不能为空，请更正后再签名发送";
                    }
                    //验证数量
                    int count = xdListXml.SelectNodes("data-bus/WENJIANBYSXX/BAONEIWJXX").Count;
                    if (!(count == (bglb.Count + bglbADD.Count)))
                    {
                        totalMeg = totalMeg + "\r\n案卷" + curSQLF.AJ.ANJUANMC + "-----中的文件清单加载个数和实际文件个数不一致，请更正后再签名发送";
                    }
                    foreach (XmlNode item in bglb)
                    {
                        // An entry whose 页数 and 项数 are both missing or empty returns the
                        // empty-list message at once, which ends the rest of this method's checks.
                        if (item.SelectSingleNode("页数|项数") != null && item.SelectSingleNode("页数|项数").InnerText != "")
                        {
                            // markNum is the declared page count and markNum1 the form code. Every
                            // list.xml entry with that BIAOGEDM is compared with this declaration.
                            markNum = item.SelectSingleNode("页数").InnerText;
                            markNum1 = item.SelectSingleNode("表格代码").InnerText;
                            xndSQWJBYSXX = xdListXml.SelectNodes("data-bus/WENJIANBYSXX/BAONEIWJXX");
                            foreach (XmlNode temp in xndSQWJBYSXX)
                            {
                                if (temp.SelectSingleNode("BIAOGEDM") != null && temp.SelectSingleNode("BIAOGEDM").InnerText != ""
                                     && temp.SelectSingleNode("BIAOGEDM").InnerText == markNum1)
                                {
                                    //约定取表格代码模块，文件格式类型为DOC，XML的是WORD附图文件形式上传 ，所以要以文件上传的页数为依据。
                                    if (markNum1 == "100001")
                                    {
                                        markNum = item.ParentNode.ParentNode.SelectSingleNode("项数").InnerText;
                                        if ((temp.SelectSingleNode("GESHILX").InnerText.ToUpper() == ".DOC" || temp.SelectSingleNode("GESHILX").InnerText.ToUpper() == ".PDF") && (markNum == "0" || markNum == ""))
                                        {
                                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                                + curSQLF.AJ.ANJUANMC + "-----中导入的" + item.SelectSingleNode("文件名称").InnerText + "在文件清单中的项数不能为零，请更正后再签名发送";
                                        }
                                        if (temp.SelectSingleNode("GESHILX").InnerText.ToUpper() == ".XML")
                                        {
                                            if (temp.SelectSingleNode("COUNTS") != null && temp.SelectSingleNode("COUNTS").InnerText != ""
                                                && temp.SelectSingleNode("COUNTS").InnerText == markNum && markNum != "0")
                                            {
                                                ;
                                            }
                                            else
                                            {
                                                totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                                    + curSQLF.AJ.ANJUANMC + "-----中的" + item.SelectSingleNode("文件名称").InnerText + "在文件清单中的项数与实际的项数不一致并且不能为零，请更正后再签名发送";
                                            }
                                        }
                                        markNum = item.SelectSingleNode("页数").InnerText;
                                    }
                                    if (temp.SelectSingleNode("GESHILX").InnerText.ToUpper() == ".TXT")//.txt格式的和表格模块要求一致都没有文件页数(选填项)
                                    {
                                        continue;
                                    }
                                    // PAGES in list.xml must equal the declared page count. DOC
                                    // and PDF entries need both values to be "0", so a DOC
                                    // declared with 2 pages gets both the mismatch message and the
                                    // must-be-zero message. Other formats fail only when both
                                    // values are "0".
                                    if (temp.SelectSingleNode("PAGES") != null && temp.SelectSingleNode("PAGES").InnerText != ""
                                     && temp.SelectSingleNode("PAGES").InnerText == markNum)
                                    {
                                    }
                                    else
                                    {
                                        totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                            + curSQLF.AJ.ANJUANMC + "-----中的" + item.SelectSingleNode("文件名称").InnerText + "在文件清单中的页数与实际的页数不一致，请更正后再签名发送";
                                    }
                                    if (temp.SelectSingleNode("GESHILX").InnerText.ToUpper() == ".DOC" || temp.SelectSingleNode("GESHILX").InnerText.ToUpper() == ".PDF")
                                    {
                                        if (temp.SelectSingleNode("PAGES").InnerText != "0" || markNum != "0")
                                        {
                                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                                + curSQLF.AJ.ANJUANMC + "-----中的" + item.SelectSingleNode("文件名称").InnerText + "在文件清单中的WORD.PDF格式文件的页数必须为零，请更正后再签名发送";
                                        }
                                    }
                                    else
                                    {
                                        if (temp.SelectSingleNode("PAGES").InnerText == "0" && markNum == "0")
                                        {
                                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                                + curSQLF.AJ.ANJUANMC + "-----中的" + item.SelectSingleNode("文件名称").InnerText + "在文件清单中的XML格式文件的页数不能为零，请更正后再签名发送";
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            return "案卷"
                                + curSQLF.AJ.ANJUANMC + "-----中的文件清单不能为空，请更正后再签名发送";
                        }
                    }
                    // Additional files follow the same page rules, with no 100001 branch. markNum
                    // comes from whichever of 页数 or 项数 the union selects first.
                    foreach (XmlNode xnAddFile in bglbADD)
                    {
                        if (xnAddFile.SelectSingleNode("页数|项数") != null && xnAddFile.SelectSingleNode("页数|项数").InnerText != "")
                        {
                            markNum = xnAddFile.SelectSingleNode("页数|项数").InnerText;
                            markNum1 = xnAddFile.SelectSingleNode("表格代码").InnerText;
                            xndSQWJBYSXX = xdListXml.SelectNodes("data-bus/WENJIANBYSXX/BAONEIWJXX");
                            foreach (XmlNode temp in xndSQWJBYSXX)
                            {
                                if (temp.SelectSingleNode("BIAOGEDM") != null && temp.SelectSingleNode("BIAOGEDM").InnerText != ""
                                     && temp.SelectSingleNode("BIAOGEDM").InnerText == markNum1)
                                {
                                    if (temp.SelectSingleNode("GESHILX").InnerText.ToUpper() == ".TXT")//.txt格式的和表格模块要求一致都没有文件页数(选填项)
                                    {
                                        continue;
                                    }
                                    if (temp.SelectSingleNode("PAGES") != null && temp.SelectSingleNode("PAGES").InnerText != ""
                                     && temp.SelectSingleNode("PAGES").InnerText == markNum)
                                    {
                                    }
                                    else
                                    {
                                        totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                            + curSQLF.AJ.ANJUANMC + "-----中的" + xnAddFile.SelectSingleNode("文件名称").InnerText + "在附加清单中的页数与实际的页数不一致，请更正后再签名发送";
                                    }
                                    if (temp.SelectSingleNode("GESHILX").InnerText.ToUpper() == ".DOC" || temp.SelectSingleNode("GESHILX").InnerText.ToUpper() == ".PDF")
                                    {
                                        if (temp.SelectSingleNode("PAGES").InnerText != "0" || markNum != "0")
                                        {
                                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                                + curSQLF.AJ.ANJUANMC + "-----中的" + xnAddFile.SelectSingleNode("文件名称").InnerText + "在文件清单中的WORD.PDF格式文件的页数必须为零，请更正后再签名发送";
                                        }
                                    }
                                    else
                                    {
                                        if (temp.SelectSingleNode("PAGES").InnerText == "0" && markNum == "0")
                                        {
                                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                                + curSQLF.AJ.ANJUANMC + "-----中的" + xnAddFile.SelectSingleNode("文件名称").InnerText + "在文件清单中的XML格式文件的页数不能为零，请更正后再签名发送";
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty additional-file entry returns a message only when there is
                            // more than one additional file; a single empty entry is passed over.
                            if (bglbADD.Count > 1)
                                return "案卷"
                                    + curSQLF.AJ.ANJUANMC + "-----中的附加文件清单不能为空，请更正后再签名发送";
                        }
                    }
                }
                return "";
            }
            catch (System.Exception ex)
            {
                // The error is logged, and its text is returned as this check's message.
                LogHelper.NormError("操作失败-----------",ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// 申请文件类型
        /// </summary>
        /// <param name="Code">表格代码</param>
        /// <returns>文件类型</returns>
        public string SQLX(string Code)
        {
            string temp = "";

            // Maps a request-book form code to the root element name used in XPath queries. The
            // two national-phase codes share one root. Any other code yields an empty string, so a
            // path built from it such as "/申请人" starts at the document root.
            switch (Code)
            {
                case Global.BGDM110101:
                    temp = "发明专利请求书";
                    break;
                case Global.BGDM120101:
                    temp = "实用新型专利请求书";
                    break;
                case Global.BGDM130101:
                    temp = "外观设计专利请求书";
                    break;
                case Global.BGDM150101:
                    temp = "国际申请进入中国国家阶段声明";
                    break;
                case Global.BGDM150102:
                    temp = "国际申请进入中国国家阶段声明";
                    break;
                case Global.BGDM100901:
                    temp = "复审请求书";
                    break;
                case Global.BGDM101001:
                    temp = "专利权无效宣告请求书";
                    break;
            }
            return temp;
        }
        /// <summary>
        /// 验证请求书中的发明名称和其他文件中是否一致
        /// </summary>
        /// <param name="curSQLF"></param>
        /// <param name="listPath"></param>
        /// <returns></returns>
        /// 
        private string checkFmMc(ShenQingListFiles curSQLF, string path)
        {
            string PathQqs = appPath + sqwjList[0].CUNCHULJ.Replace("doc", "xml").Replace("DOC", "xml");//请求书文件路径
            string BiaogeDM = sqwjList[0].BIAOGEDM;//请求书申请文件类型
            // The package's description is read from 100002\100002.xml under the unpacked path.
            string pathSubQB = path + "\\100002\\100002.xml";
            xmlQqs.XmlResolver = null;
            xmlQqs.Load(PathQqs);
            XmlNode xnSQMC = null;//申请文件中的发明名称
            //获取申请人类型
            string SqrLx = "";
            //校验申请人类型是否为空
            string sqrMc = checkSqrLx(xmlQqs, BiaogeDM, out SqrLx);
            if (sqrMc != "")
            {
                totalMeg += "\r\n案卷" + curSQLF.AJ.ANJUANMC + "-----申请人"
                       + sqrMc + "的申请类型不能为空，请更正后再签名发送";
            }
            //复审请求书和后置书需要国际申请 的申请号需要进行编号匹配
            if (BiaogeDM != Global.BGDM100901 && BiaogeDM != Global.BGDM101001 && BiaogeDM != Global.BGDM150102)
            {
                xnSQMC = xmlQqs.SelectSingleNode(SQLX(BiaogeDM) + "/发明名称");
            }
            else if (BiaogeDM == Global.BGDM150102)//进入国家阶段申请（实用新型）
            {
                xnSQMC = xmlQqs.SelectSingleNode(SQLX(BiaogeDM) + "/实用新型名称");
            }
            else
            {
                xnSQMC = xmlQqs.SelectSingleNode(SQLX(BiaogeDM) + "/专利申请/发明创造名称");
            }

            XmlDocument xmlList = new XmlDocument();
            xmlList.XmlResolver = null;
            xmlList.Load(path + "\\list.xml");
            XmlNode xnSQMC2 = xmlList.SelectSingleNode("data-bus/QINGQIUXX/FAMINGMC");
            if (xnSQMC2 == null)//list.xml里面没有发明名称时不做比较
                return "";

            // Both titles are compared after trimming. This comparison and everything below are
            // skipped when list.xml has no FAMINGMC.
            if (xnSQMC.InnerText.Trim() != xnSQMC2.InnerText.Trim())
            {
                totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                        + curSQLF.AJ.ANJUANMC + "-----请求书的发明名称和数据库中请求书发明名称不一致，请更正后再签名发送";
            }
            //专利申请时 国际进入国家阶段  必须要有权利要求书和说明书 100001 100002

            XmlNode xnGJGBYY = null;
            XmlNodeList objXml = xmlList.GetElementsByTagName("BIAOGEDM");
            int n = 0;

            // A national-phase case whose 国际公布语言 is missing or not "CN" must have exactly three
            // BIAOGEDM entries whose text occurs in the code string: the declaration, the claims
            // and the description once each. A second claims file makes n equal 4 and also gives
            // the message.
            if (BiaogeDM == Global.BGDM150102)//进入国家阶段申请(实用新型)
            {
                xnGJGBYY = xmlQqs.SelectSingleNode(SQLX(BiaogeDM) + "/国际公布语言");
                if (xnGJGBYY == null || xnGJGBYY.InnerText != "CN")
                {
                    for (int j = 0; j < objXml.Count; j++)
                    {
                        XmlNode nd = objXml[j];
                        if ("150102 100001 100002".IndexOf(nd.InnerText) >= 0)//文件中存在请求书、权利要求书或说明书的表格代码
                        {
                            n++;
                        }
                    }
                    if (n != 3)
                    {
                        totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                            + curSQLF.AJ.ANJUANMC + "-----必须包括权利要求书，说明书，请更正后再签名发送";
                    }
                }
            }
            else if (BiaogeDM == Global.BGDM150101)//进入国家阶段申请(发明)
            {
                xnGJGBYY = xmlQqs.SelectSingleNode(SQLX(BiaogeDM) + "/国际公布语言");
                if (xnGJGBYY == null || xnGJGBYY.InnerText != "CN")
                {
                    for (int j = 0; j < objXml.Count; j++)
                    {
                        XmlNode nd = objXml[j];
                        if ("150101 100001 100002".IndexOf(nd.InnerText) >= 0)//文件中存在请求书、权利要求书或说明书的表格代码
                        {
                            n++;
                        }
                    }
                    if (n != 3)
                    {
                        totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                            + curSQLF.AJ.ANJUANMC + "-----必须包括权利要求书，说明书，请更正后再签名发送";
                    }
                }
            }
            if (!File.Exists(pathSubQB)) return "";
            XmlDocument xdXml = new XmlDocument();
            xdXml.XmlResolver = null;
            xdXml.Load(pathSubQB);
            string sqMC = "";
            XmlNode xnSQMC3 = xdXml.SelectSingleNode("cn-application-body/description/invention-title");//说明书文件中的发明名称
            if (xnSQMC3 == null) return "";//如果说明书中没有发明名称就算通过     
            // If the request-book title contains "<sup>" as text, or the letters "sub", the
            // description title's inner XML is compared with its <b> tags removed, so the markup
            // lines up. Otherwise the plain texts are compared.
            if (xnSQMC.InnerText.Trim().Contains("<sup>") || xnSQMC.InnerText.Trim().Contains("sub"))
            {
                sqMC = xnSQMC3.InnerXml.Trim().Replace("</b>", "").Replace("<b>", "");
            }
            else
                sqMC = xnSQMC3.InnerText.Trim();
            if (xnSQMC.InnerText.Trim() != sqMC)
            {
                totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                         + curSQLF.AJ.ANJUANMC + "-----请求书和说明书的发明名称不一致，请更正后再签名发送";
            }
            return "";
        }
        /// <summary>
        /// 验证代理机构和代理人的关系   授权客户端   
        /// </summary>
        /// <param name="path">签名文献本地路径</param>
        /// <returns></returns>
        private string checkDelegate(ShenQingListFiles curSQLF)
        {
            string PathQqs = appPath + sqwjList[0].CUNCHULJ.Replace("doc", "xml").Replace("DOC", "xml");//请求书文件路径
            string BiaogeDM = sqwjList[0].BIAOGEDM;//请求书申请文件类型

            xmlQqs.XmlResolver = null;
            xmlQqs.Load(PathQqs);
            XmlNode xnDL = xmlQqs.SelectSingleNode(SQLX(BiaogeDM) + "/专利代理机构/名称");//代理机构
            // Runs only when an agency name is filled. An agent counts as missing when 姓名 is
            // absent or empty, and if every agent is missing the message is returned. Zero agent
            // nodes also match, because 0 equals 0.
            if (xnDL != null && xnDL.InnerText != "")
            {
                int total = 0;//没有代理人的个数
                XmlNodeList xnDailiPeople = xmlQqs.SelectNodes(SQLX(BiaogeDM) + "/专利代理机构/代理人");
                foreach (XmlNode item in xnDailiPeople)
                {
                    if (item.SelectSingleNode("姓名") == null || item.SelectSingleNode("姓名").InnerText == "")
                    {
                        total++;
                    }
                }
                if (xnDailiPeople.Count == total)
                    return "案卷" + curSQLF.AJ.ANJUANMC + "-----填写了代理公司必须填一个代理人，请更正后再签名发送";
            }
            return "";
        }
        /// <summary>
        /// 验证请求书中申请人数和代表人人数 授权客户端
        /// </summary>
        /// <param name="curSQLF"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private string checkSqPeople(ShenQingListFiles curSQLF)
        {
            string PathQqs = appPath + sqwjList[0].CUNCHULJ.Replace("doc", "xml").Replace("DOC", "xml");//请求书文件路径
            string BiaogeDM = sqwjList[0].BIAOGEDM;//请求书申请文件类型

            xmlQqs.XmlResolver = null;
            xmlQqs.Load(PathQqs);
            XmlNode xnDB = null;
            if (BiaogeDM == Global.BGDM110101 || BiaogeDM == Global.BGDM120101 || BiaogeDM == Global.BGDM130101)
            {
                xnDB = xmlQqs.SelectSingleNode(SQLX(BiaogeDM) + "/代表人");
            }
            else if (BiaogeDM == Global.BGDM150101 || BiaogeDM == Global.BGDM150102)
            {
                xnDB = xmlQqs.SelectSingleNode(SQLX(BiaogeDM) + "/代表人/特别声明为代表人");
            }
            // total counts the other applicants that have a name, and the first applicant adds one
            // more. With two named others there are 3 applicants, so a representative number of 4
            // returns the message while 3 passes. A non-numeric 代表人 value makes Convert.ToInt32
            // throw.
            XmlNodeList xnSqpeople = xmlQqs.SelectNodes(SQLX(BiaogeDM) + "/申请人/其他申请人");

            int total = 0;
            foreach (XmlNode item in xnSqpeople)
            {
                if (item.SelectSingleNode("姓名或名称").InnerText != "")
                    total++;
            }
            if (xnDB != null && xnDB.InnerText != "" && Convert.ToInt32(xnDB.InnerText) > total + 1)
            {
                return "案卷" + curSQLF.AJ.ANJUANMC + "-----署名代表人大于申请人个数，请更正后再签名发送";
            }
            return "";
        }

        /// <summary>
        /// 验证图片是否是单一的图片
        /// </summary>
        /// <param name="curSQLF"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private string checkPictureOnly(ShenQingListFiles curSQLF, string path)
        {
            string path1 = path + "\\100001\\100001.xml";
            string path2 = path + "\\100002\\100002.xml";
            // Checks nothing when the package has neither the claims (100001) XML nor the
            // description (100002) XML.
            if (!File.Exists(path1) && !File.Exists(path2))
            {
                return "";
            }
            // The claims check is skipped for ZLFJ and ZLGJSR cases. The description check below
            // runs for every case that reaches this method.
            if (File.Exists(path1)
                    && (curSQLF.SQXX.ShenQingLX != EmSQLX.ZLFJ && curSQLF.SQXX.ShenQingLX != EmSQLX.ZLGJSR))
            {
                XmlDocument xdXml = new XmlDocument();
                xdXml.XmlResolver = null;
                xdXml.Load(path1);
                XmlNode xn1 = xdXml.SelectSingleNode("cn-application-body/cn-claims");
                // Empty text under cn-claims means the claims hold only images or nothing.
                if (xn1.InnerText == "")
                {
                    totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                        + curSQLF.AJ.ANJUANMC + "-----权利要求书只有图片或者没有内容，请更正后再签名发送";
                }
                else
                {
                    string xn1Value = "";
                    XmlNodeList xndClaim = xdXml.SelectNodes("cn-application-body/cn-claims/claim");
                    for (int i = 0; i < xndClaim.Count; i++)
                    {
                        XmlNode xnClaim = xndClaim[i];
                        // Claim numbers must run 1, 2, 3… in document order. Each claim's trimmed
                        // text must not be empty and must end with the full-width 。.
                        if (xnClaim.Attributes["num"].Value != (i + 1).ToString())
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                    + curSQLF.AJ.ANJUANMC + "-----权利要求书不符合规则，权项号要保持连续并且从第一个开始，该权利要求书不包括第" + (i + 1) + "段，请更正后再签名发送";
                        }
                        xn1Value = xnClaim.InnerText.Trim();
                        if (xn1Value == "")
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                     + curSQLF.AJ.ANJUANMC + "-----权利要求书不符合规则，第" + (i + 1) + "段内容不能为空，请更正后再签名发送";
                        }
                        if (xn1Value != "" && !xn1Value.Substring(xn1Value.Length - 1, 1).Equals("。"))
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                + curSQLF.AJ.ANJUANMC + "-----权利要求书不符合规则，第" + (i + 1) + "段要以句号结尾，请更正后再签名发送";
                        }
                    }
                }
            }
            if (File.Exists(path2))
            {
                XmlDocument xdXml1 = new XmlDocument();
                xdXml1.XmlResolver = null;
                xdXml1.Load(path2);
                XmlNode xn3 = xdXml1.SelectSingleNode("cn-application-body/description/invention-title");
                if (xn3 == null || xn3.InnerText == "")
                {
                    totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                        + curSQLF.AJ.ANJUANMC + "-----说明书只有图片或者没有内容，请更正后再签名发送";
                }
                else
                {
                    string xn3Value = "";
                    // k is the expected paragraph number. It rises once per numbered paragraph
                    // other than XXXX, whether or not the number matched, so after a gap every
                    // later paragraph is also reported: numbers 0001, 0002, 0004, 0005 report
                    // paragraphs 3 and 4.
                    int k = 1;
                    XmlNodeList xndP = xdXml1.GetElementsByTagName("p");
                    if (xndP.Count <= 0)
                    {
                        totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                            + curSQLF.AJ.ANJUANMC + "-----说明书不符合规则，没有具体内容，请更正后再签名发送";
                    }
                    for (int m = 0; m < xndP.Count; m++)
                    {
                        XmlNode xnP = xndP[m];
                        if (xnP.Attributes["num"] != null)
                        {
                            // Paragraphs numbered XXXX are left out of both the numbering and the
                            // content checks.
                            if (xnP.Attributes["num"].Value == "XXXX")
                            {
                                continue;
                            }
                            else
                            {
                                try
                                {
                                    Convert.ToInt32(xnP.Attributes["num"].Value);
                                    if (Convert.ToInt32(xnP.Attributes["num"].Value) != k)//判断段号是否正确
                                    {
                                        totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                            + curSQLF.AJ.ANJUANMC + "-----说明书不符合规则，段号要保持连续并且从0001开始，该说明书不包括第" + k + "段，请更正后再签名发送";
                                    }
                                }
                                catch
                                {
                                    totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                             + curSQLF.AJ.ANJUANMC + "-----说明书不符合规则，说明书没有段号，请更正后再签名发送";
                                }
                                xn3Value = xnP.InnerText;
                                // A paragraph with no text passes only when it holds an <img>.
                                // When "<img" appears after the start of the inner XML, the
                                // paragraph is counted but skips the full-stop test; an "<img" at
                                // position 0 does not take that path.
                                if (xn3Value == "" && xnP.InnerXml.IndexOf("<img") < 0)
                                {
                                    totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                        + curSQLF.AJ.ANJUANMC + "-----说明书不符合规则，第" + k + "段内容不能为空，请更正后再签名发送";
                                }
                                else if (xnP.InnerXml.IndexOf("<img") > 0)
                                {
                                    k++;
                                    continue;
                                }
                                // When this paragraph lacks a final 。, the scan moves through the
                                // later numbered paragraphs and looks at the p element just before
                                // each one. It reports paragraph k while that predecessor also
                                // lacks 。, and stops at the first predecessor that ends with it.
                                // If no numbered paragraph follows, nothing is reported.
                                if (xn3Value != "" && !xn3Value.Substring(xn3Value.Length - 1, 1).Equals("。"))
                                {
                                    for (int n = m + 1; n < xndP.Count; n++)
                                    {
                                        XmlNode xnP1 = xndP[n];
                                        if (xnP1.Attributes["num"] != null && xnP1.Attributes["num"].Value != "XXXX")
                                        {
                                            xn3Value = xndP[n - 1].InnerText.Trim();
                                            if (xn3Value != "" && !xn3Value.Substring(xn3Value.Length - 1, 1).Equals("。"))
                                            {
                                                totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                                     + curSQLF.AJ.ANJUANMC + "-----说明书不符合规则，第" + k + "段要以句号结尾，请更正后再签名发送";
                                            }
                                            else
                                                break;
                                        }
                                    }
                                }
                                k++;
                            }
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 验证图片是否是单一的图片
        /// </summary>
        /// <param name="curSQLF"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private string checkPictureOnlyZj(ShenQingListFiles curSQLF, string path)
        {
            string path1 = path + "\\100001\\100001.xml";
            string path2 = path + "\\100002\\100002.xml";
            if (!File.Exists(path1) && !File.Exists(path2))
            {
                return "";
            }
            // This paper-to-electronic variant is looser. Claim numbers must parse as integers but
            // need not be consecutive, and a missing or non-numeric number returns at once.
            if (File.Exists(path1))
            {
                XmlDocument xdXml = new XmlDocument();
                xdXml.XmlResolver = null;
                xdXml.Load(path1);
                XmlNode xn1 = xdXml.SelectSingleNode("cn-application-body/cn-claims");
                if (xn1.InnerText == "")
                {
                    totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                        + curSQLF.AJ.ANJUANMC + "-----权利要求书只有图片或者没有内容，请更正后再签名发送";
                }
                else
                {
                    string xn1Value = "";
                    XmlNodeList xndClaim = xdXml.SelectNodes("cn-application-body/cn-claims/claim");
                    for (int i = 0; i < xndClaim.Count; i++)
                    {
                        XmlNode xnClaim = xndClaim[i];

                        try//判断段号是否是数据
                        {
                            Convert.ToInt32(xnClaim.Attributes["num"].Value);
                        }
                        catch
                        {
                            return "案卷" + curSQLF.AJ.ANJUANMC + "-----权利要求书不符合规则，没有权项号，请更正后再签名发送";
                        }

                        // Only the trimmed text of the claim-text child is tested for emptiness;
                        // there is no full-stop rule here.
                        xn1Value = xnClaim.SelectSingleNode("claim-text").InnerText.Trim();
                        if (xn1Value == "")
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                     + curSQLF.AJ.ANJUANMC + "-----权利要求书不符合规则，每项内容不能为空，请更正后再签名发送";
                        }

                    }
                }
            }
            if (File.Exists(path2))
            {
                XmlDocument xdXml1 = new XmlDocument();
                xdXml1.XmlResolver = null;
                xdXml1.Load(path2);
                XmlNode xn3 = xdXml1.SelectSingleNode("cn-application-body/description/invention-title");
                // When the title is filled, only the element right after it is checked: if it is a
                // p, its num must parse as an integer.
                if (xn3 != null && xn3.InnerText != "")
                {
                    //验证下一个子节点为段号(细节)
                    XmlNode xmlNext = xn3.NextSibling;
                    if (xmlNext.Name != "heading" && xmlNext.Name == "p")
                    {
                        try//判断段号是否是数据
                        {
                            Convert.ToInt32(xmlNext.Attributes["num"].Value);
                        }
                        catch
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                            + curSQLF.AJ.ANJUANMC + "-----说明书不符合规则，说明书没有段号，请更正后再签名发送";
                        }
                    }

                }
                else
                {
                    // Without a title, each numbered p other than XXXX must have an integer number
                    // and some text.
                    string xn3Value = "";
                    int k = 1;
                    XmlNodeList xndP = xdXml1.GetElementsByTagName("p");
                    if (xndP.Count <= 0)
                    {
                        totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                            + curSQLF.AJ.ANJUANMC + "-----说明书不符合规则，没有具体内容，请更正后再签名发送";
                    }

                    foreach (XmlNode xnP in xndP)
                    {

                        if (xnP.Attributes["num"] != null)
                        {
                            if (xnP.Attributes["num"].Value != "XXXX")
                            {
                                //验证段号是否是数据
                                try
                                {
                                    Convert.ToInt32(xnP.Attributes["num"].Value);
                                }
                                catch
                                {
                                    totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                             + curSQLF.AJ.ANJUANMC + "-----说明书不符合规则，说明书没有段号，请更正后再签名发送";
                                }

                                xn3Value = xnP.InnerText;
                                if (xn3Value == "")
                                {
                                    totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                                        + curSQLF.AJ.ANJUANMC + "-----说明书不符合规则，每项内容不能为空，请更正后再签名发送";
                                }
                                k++;
                            }
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 检查文件名中是否含有中文
        /// </summary>
        /// <param name="curSQLF"></param>
        /// <param name="path"></param>

        private void checkPageCount(ShenQingListFiles curSQLF, string path)
        {
            DirectoryInfo[] dir;
            FileInfo[] fileInfo;
            // Recurses into every subfolder first, then checks the names of the files in the
            // current folder.
            DirectoryInfo di = new DirectoryInfo(path);
            fileInfo = di.GetFiles();
            dir = di.GetDirectories();
            foreach (DirectoryInfo temp in dir)
            {
                checkPageCount(curSQLF, path + "\\" + temp.Name);
            }
            foreach (FileInfo file in fileInfo)
            {
                // A name whose Encoding.Default bytes outnumber its characters contains characters
                // that take several bytes in that encoding, such as Chinese under a double-byte
                // code page. "abc.xml" gives 7 bytes for 7 characters and passes.
                byte[] bytes = System.Text.Encoding.Default.GetBytes(file.Name);
                if (bytes.Length > file.Name.Length)
                {
                    fileNameMeg += System.Environment.NewLine
                        + "案卷" + curSQLF.AJ.ANJUANMC + "-----中文件名为 \"" + file.Name + "\" 的文件含有中文，请更正后再签名发送";
                }
            }
        }

        /// <summary>
        /// 按照list。xml中的目录目录
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>

        private string deleteDir(string path)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.XmlResolver = null;
            xdoc.Load(path + "\\list.xml");

            // XIANGDUILJ holds each package file's path relative to the package root. Its first
            // six characters are taken as the folder code, so "100001\100001.xml" gives "100001".
            XmlNodeList xnDirToKeep = xdoc.SelectNodes("data-bus/WENJIANBYSXX/BAONEIWJXX/XIANGDUILJ");
            string keptFolders = "";
            // More listed files than subfolders returns "error" before anything is deleted.
            if (xnDirToKeep.Count > Directory.GetDirectories(path).Length) return "error";
            foreach (XmlNode temp in xnDirToKeep)
            {
                // The first listed file missing from disk returns its folder code, also before any
                // deletion.
                if (!File.Exists(path + "\\" + temp.InnerText))
                {
                    return temp.InnerText.Substring(0, 6);
                }
                keptFolders = temp.InnerText.Substring(0, 6) + "," + keptFolders;
            }

            // Every subfolder whose last six path characters do not occur in the comma-joined code
            // list is deleted together with its contents, which changes the package on disk.
            foreach (string item in Directory.GetDirectories(path))
            {
                if (keptFolders.IndexOf(item.Substring(item.Length - 6)) < 0)
                    Directory.Delete(item, true);

            }
            return "";
        }

        /// <summary>
        /// 获取请求书中的申请人类型
        /// </summary>
        /// <param name="xdXml">xml文档对象</param>
        /// <returns></returns>
        private string checkSqrLx(XmlDocument xdXml, string Code, out string SqrLx)
        {
            SqrLx = "";
            XmlNode xnSq = null;
            XmlNode xnSqFs = null;
            // Review requests read the applicants under 复审请求人, invalidation requests return at
            // once, and other forms read 申请人. The lookups go through the xmlQqs field, which both
            // callers load with the request book just before the call.
            if (Code != Global.BGDM100901 && Code != Global.BGDM101001)
            {
                xnSq = xmlQqs.SelectSingleNode(SQLX(Code) + "/申请人");
            }
            else if (Code == Global.BGDM100901)
            {
                xnSq = xmlQqs.SelectSingleNode(SQLX(Code) + "/复审请求人/申请人");
            }
            else
            {
                return "";
            }
            XmlNode xnSqr1 = null;
            XmlNode xnSqrLx1 = null;

            XmlNode xnSqr = null;
            XmlNode xnSqrLx = null;
            if (xnSq != null)
            {
                xnSqr1 = xnSq.SelectSingleNode("第一申请人/姓名或名称");
                xnSqrLx1 = xnSq.SelectSingleNode("第一申请人/申请人类型");
                if (xnSqr1 != null && xnSqr1.InnerText != "")
                {
                    // The first named applicant without a type is returned as the subject of the
                    // message. SqrLx keeps the first applicant's type for checkFjQqs.
                    if (xnSqrLx1 == null || xnSqrLx1.InnerText == "")//申请人的申请类型为空
                    {
                        return xnSqr1.InnerText;
                    }
                    SqrLx = xnSqrLx1.InnerText;
                }
                XmlNodeList xnlsqr = xnSq.SelectNodes("其他申请人");
                foreach (XmlNode item in xnlsqr)
                {
                    xnSqr = item.SelectSingleNode("姓名或名称");
                    xnSqrLx = item.SelectSingleNode("申请人类型");
                    if (xnSqr != null && xnSqr.InnerText != "")
                    {
                        if (xnSqrLx == null || xnSqrLx.InnerText == "")//申请人的申请类型为空
                        {
                            return xnSqr.InnerText;
                        }
                        // For each named other applicant that has a type, SqrLx is set again from
                        // the first applicant's type node, so it keeps the first applicant's
                        // value.
                        SqrLx = xnSqrLx1.InnerText;//如果法律特性中其他申请人没有填写申请类型 但申请人为第一申请人 则个体识别只要有一个申请人是个人不用减免费用
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// 验证请求书中的发明名称和其他文件中是否一致
        /// </summary>
        /// <param name="curSQLF"></param>
        /// <param name="Listpath">申请文件总包解压路径</param>
        /// <returns></returns>
        private void checkFmMcAll(ShenQingListFiles curSQLF, string Listpath, string AppPath)
        {
            XmlDocument xdXml0 = new XmlDocument();
            xdXml0.XmlResolver = null;
            // The list.xml title is trimmed and compared with the title found in each file of form
            // 100007 or 100008; files of any other form reach continue.
            xdXml0.Load(Listpath + "\\list.xml");
            XmlNode xnName = xdXml0.SelectSingleNode("data-bus/QINGQIUXX/FAMINGMC");
            string name = xnName.InnerText.Trim();
            string FamingMC = "";
            XmlNode xnSQMC3 = null;
            DAL.IShenQingWJ dalSQWJ = new DAL.IShenQingWJ();
            List<ShenQingWJ> sqwjlist = dalSQWJ.GetSQFileList(curSQLF.AJ.ANJUANBH);
            try
            {
                foreach (ShenQingWJ item in sqwjlist)
                {
                    // Here only ".doc" and ".DOC" with the dot become ".xml", and the swap runs on
                    // the full joined path. Files whose XML does not exist are skipped.
                    if (File.Exists((AppPath + item.CUNCHULJ).Replace(".doc", ".xml").Replace(".DOC", ".xml")))
                    {
                        XmlDocument xdXml = new XmlDocument();
                        xdXml.XmlResolver = null;
                        xdXml.Load((AppPath + item.CUNCHULJ).Replace(".doc", ".xml").Replace(".DOC", ".xml"));
                        if (item.BIAOGEDM == "100007" || item.BIAOGEDM == "100008")//专利确认性委托书,发明专利委托书
                        {
                            // Uses the first title-like element in the file, and compares its text
                            // untrimmed with the trimmed list title.
                            xnSQMC3 = xdXml.SelectSingleNode("//发明创造名称 | //发明名称 | //实用新型名称 |//委托代办发明名称");
                            if (xnSQMC3 != null)
                                FamingMC = xnSQMC3.InnerText;
                            else
                                continue;//如果文件中不存在发明名称就自动跳过
                        }
                        else
                            continue;
                        if (name != FamingMC)
                        {
                            totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                            + curSQLF.AJ.ANJUANMC + "-----中" + item.WENJIANMC + "的发明名称和请求书的发明名称不一致，请更正后再签名发送";
                        }
                        FamingMC = "";
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop; it is logged and the check ends without adding a
                // message.
                LogHelper.NormError("操作失败-----------",ex);
                return;
            }
        }
        /// <summary>
        /// 验证附件中的费用减缓请求书是否符合要求 
        /// </summary>
        /// <param name="curSQLF"></param>
        /// <param name="path"></param>
        private void checkFjQqs(ShenQingListFiles curSQLF, string path)
        {
            // Runs only when the package has 100008\100008.xml, which is read here as a
            // fee-reduction request with the root 费用减缓请求书.
            string pathSubQB = path + "\\100008\\100008.xml";
            if (!File.Exists(pathSubQB)) return;
            string PathQqs = appPath + sqwjList[0].CUNCHULJ.Replace("doc", "xml").Replace("DOC", "xml");//请求书文件路径
            string BiaogeDM = sqwjList[0].BIAOGEDM;//请求书申请文件类型

            xmlQqs.XmlResolver = null;
            xmlQqs.Load(PathQqs);
            //确认请求书申请人类型
            string SqrLx = "";
            // SqrLx carries the first applicant's type from checkSqrLx.
            string Result = checkSqrLx(xmlQqs, BiaogeDM, out SqrLx);
            XmlDataDocument xmldoc = new XmlDataDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(pathSubQB);
            XmlNode xnFjsh = xmldoc.SelectSingleNode("费用减缓请求书/请求减缓理由");
            // An 附加 value of "0" marks a box as unticked. Applicant type "5" with the personal box
            // unticked adds a message. For enterprise loss and for non-enterprise hardship, a
            // written reason with its box unticked adds one each.
            if (SqrLx == "5" && xnFjsh.SelectSingleNode("申请为个人/附加").InnerText == "0")//审请人为个人时
            {
                totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                        + curSQLF.AJ.ANJUANMC + "-----第一申请人为个人的，费减请求理由应填写个人，请更正后再签名发送";
            }
            if (xnFjsh.SelectSingleNode("企业亏损/附加").InnerText == "0" && xnFjsh.SelectSingleNode("企业亏损/减缓理由").InnerText != "")
            {
                totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                        + curSQLF.AJ.ANJUANMC + "-----费减请求未勾选，请更正后再签名发送";
            }
            if (xnFjsh.SelectSingleNode("非企业单位经济困难/附加").InnerText == "0" && xnFjsh.SelectSingleNode("非企业单位经济困难/减缓理由").InnerText != "")
            {
                totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                        + curSQLF.AJ.ANJUANMC + "-----费减请求未勾选，请更正后再签名发送";
            }
        }

        /// <summary>
        /// 验证请求书中国际公布号是否正确
        /// </summary>
        /// <param name="code"></param>
        /// <param name="Path"></param>
        /// <param name="ajName"></param>
        /// <returns></returns>
        public bool checkGuoJiGBH(string code, string Path, string ajName)
        {
            // Only the two national-phase declaration forms are checked; every other request book
            // passes.
            if (sqwjList[0].BIAOGEDM != Global.BGDM150101 && sqwjList[0].BIAOGEDM != Global.BGDM150102)
            {
                return true;
            }
            try
            {
                string name = SQLX(sqwjList[0].BIAOGEDM);
                string path = sqwjList[0].CUNCHULJ.Replace("doc", "xml").Replace("DOC", "xml");
                XmlDocument xdXml = new XmlDocument();
                xdXml.XmlResolver = null;
                xdXml.Load(Path + path);
                string gbh = xdXml.SelectSingleNode(name + "/国际公布号").InnerText;
                // The number must be WO, a two- or four-digit year part, a slash and 5 or 6
                // digits. "WO2010/112025" matches, while "WO2010/112025号" and "wo2010/112025" do
                // not. An empty number passes.
                string RegStr = @"^(WO)(\d{2}|\d{4})[/]\d{5,6}$";
                if (gbh == "")
                {
                    return true;
                }
                return Regex.IsMatch(gbh, RegStr);
                //国际公布号：代表国际公布的文件编号
                //WO2010/112025号
                //其中WO表示世界知识产权组织，2010表示公布的年份，079666表示文件的编号。
            }
            catch (Exception ex)
            {

                // A failed load or a missing 国际公布号 node adds the exception text to totalMeg and
                // returns false, so checkSign also adds its own rule message.
                totalMeg = totalMeg + System.Environment.NewLine + "案卷"
                + ajName + "------校验国际公布号失败：" + ex.Message;
            }
            return false;

        }

    }
}
