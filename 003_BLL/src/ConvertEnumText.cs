/*
 * Turns the model's status and type enums into the Chinese labels used for display. Each method
 * starts from "" and sets the label in a switch, so a value with no case returns an empty string
 * rather than throwing. SQLX offers two levels of detail: the detailed text round-trips through
 * ConvertEnumValue.SQLX, while the grouped text does not.
 */
using Model;

namespace BLL
{
    // 将枚举型数值转换为对应的文本表示
    public class ConvertEnumText
    {
        public static string TXMS(EmTXMS txms)
        {
            string strResult = "";

            switch (txms)
            {
                case EmTXMS.NewCase:
                    strResult = "新申请";
                    break;

                case EmTXMS.Reply:
                    strResult = "答复补正";
                    break;

                case EmTXMS.Active:
                    strResult = "主动提交";
                    break;

                case EmTXMS.Intention:
                    strResult = "快捷事务";
                    break;
            }

            return strResult;
        }

        public static string WJZT(EmWJZT wjzt)
        {
            string strResult = "";

            switch (wjzt)
            {
                case EmWJZT.Editing:
                    strResult = "未编辑";
                    break;
                case EmWJZT.Editied:
                    strResult = "已编辑";
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// With IsMaxType true, the seven types collapse into three labels: 普通申请, PCT申请 and 复审无效.
        /// This follows the same grouping as Common.GetWSQLX into PTSQ, PCTSQ and FSWX. With
        /// IsMaxType false, the detailed label is exactly the text that ConvertEnumValue.SQLX
        /// expects.
        /// </summary>
        public static string SQLX(EmSQLX sqlx, bool IsMaxType)
        {
            string strResult = "";

            switch (sqlx)
            {
                case EmSQLX.FMSQ:
                    strResult = IsMaxType ? "普通申请" : "普通申请发明";
                    break;

                case EmSQLX.XXSQ:
                    strResult = IsMaxType ? "普通申请" : "普通申请新型";
                    break;

                case EmSQLX.WGSQ:
                    strResult = IsMaxType ? "普通申请" : "普通申请外观";
                    break;

                case EmSQLX.PFSQ:
                    strResult = IsMaxType ? "PCT申请" : "PCT申请发明";
                    break;

                case EmSQLX.PXSQ:
                    strResult = IsMaxType ? "PCT申请" : "PCT申请新型";
                    break;

                case EmSQLX.FSSQ:
                    strResult = IsMaxType ? "复审无效" : "复审";
                    break;

                case EmSQLX.WXSQ:
                    strResult = IsMaxType ? "复审无效" : "无效";
                    break;
            }

            return strResult;
        }

        public static string TZSZT(EmTZSZT tzszt)
        {
            string strResult = "";

            switch (tzszt)
            {
                case EmTZSZT.WCK:
                    strResult = "未查看";
                    break;

                case EmTZSZT.YCK:
                    strResult = "已查看";
                    break;

                case EmTZSZT.YHF:
                    strResult = "已回复";
                    break;
            }

            return strResult;           
        }

        /// <summary>
        /// Covers seven states. Any other EmAJZT value shows as blank.
        /// </summary>
        public static string AJZT(EmAJZT ajzt)
        {
            string strResult = "";

            switch (ajzt)
            {
                case EmAJZT.Editing:
                    strResult = "编辑";
                    break;

                case EmAJZT.Prepared:
                    strResult = "待发送";
                    break;

                case EmAJZT.Successful:
                    strResult = "发送成功";
                    break;

                case EmAJZT.Failure:
                    strResult = "发送失败";
                    break;

                case EmAJZT.NotAccept:
                    strResult = "服务器拒收";
                    break;

                case EmAJZT.Deleted:
                    strResult = "已删除";
                    break;

                case EmAJZT.Received:
                    strResult = "已收到回执";
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// Only New and Import have labels; anything else returns "".
        /// </summary>
        public static string CJLX(EmCJLX cjlx)
        {
            string strResult = "";

            switch (cjlx)
            {
                case EmCJLX.New:
                    strResult = "新建";
                    break;

                case EmCJLX.Import:
                    strResult = "导入";
                    break;
            }

            return strResult;
        }
    }
}
