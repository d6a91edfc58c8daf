/*
 * Builds maps of six-digit codes to the names of the documents to submit. Get_Patch_NewDoc_List
 * chooses type-specific entries by EmSQLX and then adds a shared block of five.
 * Get_Patch_NewDoc_ListPct returns one fixed list. Each call returns a new dictionary, so callers
 * may change it freely.
 */
using System.Collections.Generic;
using Model;

namespace BLL
{
    /// <summary>
    /// 案例类型、文件列表的集合对象
    /// </summary>
    public class clsNewPatchDoc
    {
        /// <summary>
        /// 返回申请补全书所需提交的文件列表
        /// </summary>
        public static Dictionary<string, string> Get_Patch_NewDoc_List(EmSQLX sqlx)
        {

            Dictionary<string, string> filesList = new Dictionary<string, string>();

            // This type gets its three entries only; the shared block is not added.
            if (sqlx == EmSQLX.外观设计)
            {
                filesList.Add("130101", "外观设计专利请求书");
                filesList.Add("130001", "外观设计图片或照片");
                filesList.Add("130002", "外观设计简要说明");
            }
            else
            {
                // Only the four types listed below get the shared block. Any other EmSQLX value
                // ends with an empty dictionary.
                bool bAddCommon = true;
                if (sqlx == EmSQLX.发明)
                {
                    filesList.Add("110101", "发明专利请求书");
                    // 150145 is also added for 美国来华发明. The branches exclude each other, so Add
                    // never sees that key twice in one call.
                    filesList.Add("150145", "说明书核苷酸和氨基酸序列表");

                }
                else if (sqlx == EmSQLX.实用新型)
                    filesList.Add("120101", "实用新型专利请求书");
                else if (sqlx == EmSQLX.美国来华发明)
                {
                    filesList.Add("150101", "国际申请进入中国国家阶段声明（发明）");
                    filesList.Add("150145", "说明书核苷酸和氨基酸序列表");

                }
                else if (sqlx == EmSQLX.美国来华实用新型)
                    filesList.Add("150102", "国际申请进入中国国家阶段声明（实用新型）");
                else
                    bAddCommon = false;

                // The shared entries go in after the type-specific ones, and all keys differ, so
                // no Add throws on a duplicate. Example: 实用新型 gives 120101 plus 100001 to 100005,
                // six entries in all.
                if (bAddCommon)
                {
                    filesList.Add("100001", "权利要求书");
                    filesList.Add("100002", "说明书");
                    filesList.Add("100003", "说明书附图");
                    filesList.Add("100004", "说明书摘要");
                    filesList.Add("100005", "摘要附图");
                }
            }

            return filesList;
        }

        /// <summary>
        /// 返回国际申请申请补全书所需提交的文件列表
        /// </summary>
        public static Dictionary<string, string> Get_Patch_NewDoc_ListPct()
        {
            // A fixed list of sixteen entries, whatever the caller does.
            Dictionary<string, string> filesList = new Dictionary<string, string>();
            filesList.Add("150123", "按照条约第19条修改的声明或说明");
            filesList.Add("150127", "按照条约第19条修改的权利要求书");

            filesList.Add("150125", "按照条约第34条修改的声明或说明");
            filesList.Add("150128", "按照条约第34条修改的说明书摘要");
            filesList.Add("150129", "按照条约第34条修改的说明书摘要附图");
            filesList.Add("150130", "按照条约第34条修改的权利要求书");
            filesList.Add("150131", "按照条约第34条修改的说明书");
            filesList.Add("150132", "按照条约第34条修改的说明书附图");
            filesList.Add("150133", "按照条约第34条修改的核苷酸或氨基酸序列表");
            filesList.Add("150140", "按照条约第28或41条修改的核苷酸或氨基酸序列表");

            filesList.Add("150134", "按照条约第28或41条修改的声明或说明");
            filesList.Add("150135", "按照条约第28或41条修改的说明书摘要");
            filesList.Add("150136", "按照条约第28或41条修改的说明书摘要附图");
            filesList.Add("150137", "按照条约第28或41条修改的权利要求书");
            filesList.Add("150138", "按照条约第28或41条修改的说明书");
            filesList.Add("150139", "按照条约第28或41条修改的说明书附图");
            return filesList;
        }


    }
}
