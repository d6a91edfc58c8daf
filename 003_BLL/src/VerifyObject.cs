/*
 * Carries the inputs and results of one check: a case type, two names, a file path and a list of
 * ReturnCheckString results. For any case type other than UM1, reading RCSList removes results
 * whose CheckString holds an empty 申请号 element. The removal changes the stored list itself.
 */
using System;
using System.Collections.Generic;
using Utility;
using Model;
namespace BLL
{
    /// <summary>
    /// 校验对象
    /// </summary>
    public class VerifyObject
    {
        /// <summary>
        /// Defaults to UM1, but the only constructor always overwrites it.
        /// </summary>
        private EmAJLX ajlx = EmAJLX.UM1;
        /// <summary>
        /// 校验对象
        /// </summary>
        /// <param name="ajlx">案件类型</param>
        public VerifyObject(EmAJLX ajlx)
        {
            this.ajlx = ajlx;
        }
        /// <summary>
        /// 案件类型
        /// </summary>
        public EmAJLX AJLX
        {
            get { return ajlx; }
            set { ajlx = value; }
        }

        private string sqwj_name;

        public string SqwjName
        {
            get { return sqwj_name; }
            set { sqwj_name = value; }
        }
        private string sqxx_name;

        public string SqxxName
        {
            get { return sqxx_name; }
            set { sqxx_name = value; }
        }
        private string filepath;

        public string FilePath
        {
            get { return filepath; }
            set { filepath = value; }
        }
        private List<ReturnCheckString> rcslist;

        /// <summary>
        /// 校验返回对象列表
        /// </summary>
        public List<ReturnCheckString> RCSList
        {
            get
            {
                // For UM1 the list is returned as stored, without filtering.
                if (ajlx == EmAJLX.UM1) return rcslist;
                else
                {
                    // Fails if the list was never set, since rcslist starts null; a null
                    // CheckString in any entry fails the same way.
                    int n = rcslist.Count;
                    // Removes items in place, working from the end. Remove drops the first equal
                    // item, which is this one unless the same object appears earlier in the list.
                    for (int i = n - 1; i >= 0; i--)
                    {
                        ReturnCheckString rcs = rcslist[i];
                        if (rcs.CheckString.Contains("<申请号></申请号>") || rcs.CheckString.Contains("<申请号 />"))
                        {
                            rcslist.Remove(rcs);
                        }
                    }
                    return rcslist;
                }
            }
            set { rcslist = value; }
        }

    }
}
