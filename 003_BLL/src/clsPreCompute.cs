/*
 * Holds one fee item's settings and turns them into an amount for an application.
 * PreComputeXML.LoadPreCompute fills the fields from the settings file, then GetPreComputeValue
 * picks a rule by CostType. For some rules it reads the needed file record through ShenQingWJS,
 * and for others also an XML file stored beside that record. Get_SQLX_Amount supplies the fm, xx
 * or wg amount for the application's EmSQLX value.
 */
using System;
using System.Xml;
using Model;
using BLL.Models;
using System.IO;

namespace BLL
{
    public class clsPreCompute
    {
        private bool isUsed;

        public bool IsUsed
        {
            get { return isUsed; }
            set { isUsed = value; }
        }

        private EmCostType costType;

        public EmCostType CostType
        {
            get { return costType; }
            set { costType = value; }
        }

        /// <summary>
        /// The meaning depends on CostType: it is a count threshold for Addition3 and a number of
        /// months for Examine, and the other rules never read it.
        /// </summary>
        private int conditions;

        public int Conditions
        {
            get { return conditions; }
            set { conditions = value; }
        }

        /// <summary>
        /// 发明专利申请的金额
        /// </summary>
        private int fmCost = 0;

        public int FMCost
        {
            get { return fmCost; }
            set { fmCost = value; }
        }

        /// <summary>
        /// 实用新型专利申请的金额
        /// </summary>
        private int xxCost = 0;

        public int XXCost
        {
            get { return xxCost; }
            set { xxCost = value; }
        }

        /// <summary>
        /// 外观专利申请的金额
        /// </summary>
        private int wgCost = 0;

        public int WGCost
        {
            get { return wgCost; }
            set { wgCost = value; }
        }

        /// <summary>
        /// 获取所计算的收费金额
        /// </summary>
        /// <param name="sqlf">所要计算的文件</param>
        /// <param name="rootpath">案卷存储的根目录</param>
        /// <returns></returns>
        public int GetPreComputeValue(ShenQingListFiles sqlf, string rootpath)
        {
            // Each guard returns 0 rather than throwing, so a missing record, an excluded type or
            // a disabled item all read as no fee.
            if (sqlf == null) return 0;
            if (sqlf.AJ == null) return 0;
            if (sqlf.SQXX == null) return 0;
            if (sqlf.AJ.ANJUANLX == EmAJLX.InLandPatentChange) return 0;
            if (sqlf.SQXX.ShenQingLX == EmSQLX.GuojisqChujing || sqlf.SQXX.ShenQingLX == EmSQLX.GuojisqJinru) return 0;
            if (!isUsed) return 0;
            int CostAmount = 0;

            // This is a flat fee of one amount for the application's type, so an EmSQLX.InvPatent
            // application with fm set to 900 gives 900.
            if (costType == EmCostType.RequestAndKeep ||
                costType == EmCostType.Publish)
            {
                //发明专利、实用新型专利、外 观 设 计 专 利
                CostAmount = this.Get_SQLX_Amount(sqlf.SQXX.ShenQingLX);
            }
            else if (costType == EmCostType.Addition1 || costType == EmCostType.Addition2)
            {
                // Addition1 and Addition2 are never charged here, whatever their settings say.
                return 0;
            }
            else if (costType == EmCostType.Addition3)
            {
                ShenQingWJ shenqingwj = (new ShenQingWJS()).GetShenQingWJ(sqlf.AJ.ANJUANBH, ConstClass.BIANMA_QLYQS);
                if (shenqingwj == null) return 0;
                if (shenqingwj.WENJIANZT == EmWJZT.WeiTiJiao) return 0;
                int counts = shenqingwj.COUNTS;
                // Only the count above Conditions is charged: with Conditions 10, COUNTS 13 and an
                // amount of 150, t is 3 and the fee is 450, while 10 or fewer gives 0.
                if (counts > this.Conditions)
                {
                    int t = counts - this.Conditions;
                    CostAmount = t * Get_SQLX_Amount(sqlf.SQXX.ShenQingLX);
                }
            }
            else if (costType == EmCostType.Priority || costType == EmCostType.Examine)
            {
                // These two EmSQLX values are never charged Priority or Examine fees.
                if (sqlf.SQXX.ShenQingLX==EmSQLX.ZhihuishqJinru||sqlf.SQXX.ShenQingLX==EmSQLX.ZhihuishqChujing) return 0;
                ShenQingWJ shenqingwj = (new ShenQingWJS()).GetShenQingWJ(sqlf.AJ.ANJUANBH, Get_SQS_BGDM(sqlf.SQXX.ShenQingLX));
                if (shenqingwj == null) return 0;
                if (shenqingwj.WENJIANZT == EmWJZT.WeiTiJiao) return 0;
                

                // rootpath and CUNCHULJ are joined without a separator, so one of them must supply
                // it, and the XML that is read sits beside the stored file with the same name and
                // an .xml extension.
                string fullpath = rootpath + shenqingwj.CUNCHULJ;
                string xmlpath = Path.ChangeExtension(fullpath, ".xml");
                if (!File.Exists(xmlpath))
                {
                    return 0;
                }

                XmlDocument doc = new XmlDocument();
                // A malformed XML file throws from here, because only the Examine date parsing
                // below is guarded.
                doc.Load(xmlpath);
                if (costType == EmCostType.Priority)
                {
                    int times = 0;
                    XmlNodeList nodes = doc.SelectNodes("//在先申请");
                    foreach (XmlNode node in nodes)
                    {
                        string country = Common.GetSingleNodeText(node, "在先申请国别或地区");
                        // Each 在先申请 node whose 在先申请国别或地区 child has non-blank text counts once, so
                        // two such nodes with an amount of 80 give 160.
                        if (country.Trim() != "") times++;
                    }
                    CostAmount = times * Get_SQLX_Amount(sqlf.SQXX.ShenQingLX);
                }
                else
                {
                    int times = 0;
                    string nianfen = "", yuefen = "", riqi = "", parsystring = "";
                    XmlNodeList nodes = doc.SelectNodes("//原申请日");
                    try
                    {
                        nianfen = Common.GetSingleNodeText(nodes[0], "年");
                        yuefen = Common.GetSingleNodeText(nodes[0], "月");
                        riqi = Common.GetSingleNodeText(nodes[0], "日");
                        parsystring = nianfen + "-" + yuefen + "-" + riqi;
                        DateTime dtyuanshenqing = DateTime.Parse(parsystring);
                        // One amount is charged once the 原申请日 date plus Conditions months has
                        // passed: with Conditions 34, a date 35 months back is charged and a date
                        // 20 months back gives 0.
                        if(dtyuanshenqing.AddMonths(conditions) < DateTime.Now) times = Get_SQLX_Amount(sqlf.SQXX.ShenQingLX);
                        CostAmount = times;
                    }
                    catch
                    {
                        // A missing or unparsable original filing date gives zero instead of an exception.
                        CostAmount = 0;
                    }
                }
            }
            return CostAmount;
        }

        /// <summary>
        /// This maps an EmSQLX value to the bgdm used to find the file whose XML is read, and any
        /// other type gives an empty string.
        /// </summary>
        private string Get_SQS_BGDM(EmSQLX sqlx)
        {
            switch (sqlx)
            {
                case EmSQLX.InvPatent:
                    return Global.BGDM110101;
                case EmSQLX.NewModelPatent:
                    return Global.BGDM120101;
                case EmSQLX.AppearDesignPatent:
                    return Global.BGDM130101;
                case EmSQLX.ZhihuishqJinru:
                    return Global.BGDM150101;
                case EmSQLX.ZhihuishqChujing:
                    return Global.BGDM150102;
            }
            return "";
        }

        /// <summary>
        /// InvPatent and ZhihuishqJinru use fm, NewModelPatent and ZhihuishqChujing use xx, and
        /// AppearDesignPatent uses wg. Any other type gives 0, so every rule that multiplies by
        /// this amount also yields 0.
        /// </summary>
        public int Get_SQLX_Amount(EmSQLX sqlx)
        {
            if (sqlx == EmSQLX.InvPatent || sqlx==EmSQLX.ZhihuishqJinru)
                return fmCost;
            if (sqlx == EmSQLX.NewModelPatent || sqlx == EmSQLX.ZhihuishqChujing)
                return xxCost;
            if (sqlx == EmSQLX.AppearDesignPatent) return wgCost;
            return 0;
        }
    }
}
