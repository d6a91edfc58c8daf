/*
 * Plain holder for one check result: a ReturnCheckType, the checked string, its XPath, a bool
 * outcome, a message string and a Reserved flag. It has no logic of its own; VerifyObject reads
 * CheckString when it filters its list.
 */
using System;
namespace BLL
{
    /// <summary>
    /// 返回值类
    /// </summary>
    public class ReturnCheckString
    {
        private ReturnCheckType type;
        private string returnString;
        /// <summary>
        /// XPath starts empty, while CheckString and ReturnString start null until set.
        /// </summary>
        private string xpath = "";
        private string checkString;
        private bool returnValue;
        private bool reserved = false;
        public bool Reserved
        {
            get { return reserved; }
            set { reserved = value; }
        }
        public string XPath
        {
            get { return xpath; }
            set { xpath = value; }
        }
        public bool ReturnValue
        {
            get { return returnValue; }
            set { returnValue = value; }
        }
        public string CheckString
        {
            get { return checkString; }
            set { checkString = value; }
        }
        public ReturnCheckType Type
        {
            get { return type; }
            set { type = value; }
        }
        public string ReturnString
        {
            get { return returnString; }
            set { returnString = value; }
        }
    }
}
