/*
 * Plain record of public fields with no behavior; lsParam starts null and isError starts false
 * until a caller sets them.
 */
using System.Collections.Generic;

namespace BLL
{
    #region class clsSplitExpression

    public class clsSplitExpression
    {
        public string keyWord;
        public List<string> lsParam;
        public string back;
        public bool isError;
        public string errorInfo;
        public string leftString;
        public string totalString;
    }
    #endregion
}
