/*
 * Stores the files of a case in DZSQ_KHD_SHENQINGWJ and lists cases together with their
 * application info. File rows are read through Select and Map. Case lists are passed to
 * IAnJuan.ListFiles as a WHERE fragment plus values, and the aliases A (case) and X (application
 * info) come from that query's join. Every value is bound to a ? placeholder, so the order of the
 * values must follow the order of the marks in the SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;

namespace DAL
{
    /// <summary>
    /// 申请文件（DZSQ_KHD_SHENQINGWJ），以及案卷与申请信息的列表
    /// </summary>
    public class IShenQingWJ
    {
        private const string Select = "SELECT WENJIANBH, ANJUANBH, BIAOGEDM, WENJIANMC, CUNCHULJ, WENJIANZT, COUNTS FROM DZSQ_KHD_SHENQINGWJ ";

        private static ShenQingWJ Map(DataRow r)
        {
            ShenQingWJ w = new ShenQingWJ();
            w.WENJIANBH = DbHelper.Int(r["WENJIANBH"]);
            w.ANJUANBH = DbHelper.Guid(r["ANJUANBH"]);
            w.BIAOGEDM = DbHelper.Text(r["BIAOGEDM"]);
            w.WENJIANMC = DbHelper.Text(r["WENJIANMC"]);
            w.CUNCHULJ = DbHelper.Text(r["CUNCHULJ"]);
            w.WENJIANZT = (EmWJZT)DbHelper.Int(r["WENJIANZT"]);
            w.COUNTS = DbHelper.Int(r["COUNTS"]);
            return w;
        }

        /// <summary>新增文件，返回文件编号</summary>
        public int Insert(ShenQingWJ sqwj)
        {
            // WENJIANBH is left out, so the database numbers the row.
            return DbHelper.Insert("INSERT INTO DZSQ_KHD_SHENQINGWJ (ANJUANBH, BIAOGEDM, WENJIANMC, CUNCHULJ, WENJIANZT, COUNTS) VALUES (?, ?, ?, ?, ?, ?)",
                sqwj.ANJUANBH, sqwj.BIAOGEDM, sqwj.WENJIANMC, sqwj.CUNCHULJ, sqwj.WENJIANZT, sqwj.COUNTS);
        }

        /// <summary>某状态的申请（案卷）数量</summary>
        public int GetShenQingWJNum(EmAJZT ajzt)
        {
            // The count is of joined pairs, so a case whose SHENQINGBH has no row in
            // DZSQ_KHD_SHENQINGXX is not counted.
            return DbHelper.Count("SELECT COUNT(*) FROM DZSQ_KHD_ANJUAN A, DZSQ_KHD_SHENQINGXX X WHERE A.SHENQINGBH = X.SHENQINGBH AND A.ANJUANZT = ?", ajzt);
        }

        /// <summary>某状态、某类型的申请（案卷）数量</summary>
        public int GetShenQingWJNum(EmAJZT ajzt, EmAJLX ajlx)
        {
            return DbHelper.Count("SELECT COUNT(*) FROM DZSQ_KHD_ANJUAN A, DZSQ_KHD_SHENQINGXX X WHERE A.SHENQINGBH = X.SHENQINGBH AND A.ANJUANZT = ? AND A.ANJUANLX = ?", ajzt, ajlx);
        }

        /// <summary>某状态、某类型的案卷及其申请信息</summary>
        public List<ShenQingListFiles> GetShenQingXXWJ(EmAJZT ajzt, EmAJLX ajlx)
        {
            return IAnJuan.ListFiles("A.ANJUANZT = ? AND A.ANJUANLX = ?", ajzt, ajlx);
        }

        /// <summary>几种状态之一、某类型的案卷及其申请信息</summary>
        public List<ShenQingListFiles> GetShenQingXXWJ(List<EmAJZT> lsAjzt, EmAJLX ajlx)
        {
            // The statuses go first and the type goes last, matching the SQL: for [Editing,
            // NotAccept] and UM1 the clause has two status marks and then one type mark, bound to
            // Editing, NotAccept and UM1.
            List<object> values = new List<object>();
            foreach (EmAJZT z in lsAjzt) values.Add(z);
            values.Add(ajlx);
            return IAnJuan.ListFiles("A.ANJUANZT IN (" + DbHelper.Marks(lsAjzt.Count) + ") AND A.ANJUANLX = ?", values.ToArray());
        }

        /// <summary>发明名称、申请号或案卷名称包含 str 的案卷；flag 为假时不含已删除的</summary>
        public List<ShenQingListFiles> GetShenQingXXWJ(string str, bool flag)
        {
            // The text is matched anywhere in the three columns. A % or _ inside str also acts as
            // a wildcard, and a null str gives %%, which matches every non-null value.
            string like = "%" + str + "%";
            string where = "(X.FAMINGMC LIKE ? OR X.SHENQINGH LIKE ? OR A.ANJUANMC LIKE ?)";
            if (flag) return IAnJuan.ListFiles(where, like, like, like);
            // The same pattern is passed three times, once for each LIKE mark, and the status
            // value comes after them.
            return IAnJuan.ListFiles(where + " AND A.ANJUANZT <> ?", like, like, like, EmAJZT.Deleted);
        }

        /// <summary>已删除的某类型案卷</summary>
        public List<ShenQingListFiles> GetShenQingXXWJInDeletedXSQ(EmAJLX ajlx)
        {
            return IAnJuan.ListFiles("A.ANJUANZT = ? AND A.ANJUANLX = ?", EmAJZT.Deleted, ajlx);
        }

        /// <summary>不受理的某类型案卷</summary>
        public List<ShenQingListFiles> GetShenQingXXWJInRejectXSQ(EmAJLX ajlx)
        {
            return IAnJuan.ListFiles("A.ANJUANZT = ? AND A.ANJUANLX = ?", EmAJZT.NotAccept, ajlx);
        }

        /// <summary>删除案卷中某表格代码的文件</summary>
        public int Delete(string bgdm, Guid ajbh)
        {
            return DbHelper.Execute("DELETE FROM DZSQ_KHD_SHENQINGWJ WHERE BIAOGEDM = ? AND ANJUANBH = ?", bgdm, ajbh);
        }

        /// <summary>按文件编号删除</summary>
        public int Delete(long wjbh)
        {
            return DbHelper.Execute("DELETE FROM DZSQ_KHD_SHENQINGWJ WHERE WENJIANBH = ?", (int)wjbh);
        }

        /// <summary>案卷的全部文件</summary>
        public List<ShenQingWJ> GetSQFileList(Guid ajbh)
        {
            return DbHelper.List(Map, Select + "WHERE ANJUANBH = ? ORDER BY WENJIANBH", ajbh);
        }

        /// <summary>案卷中表格代码在列表（'a','b' 的形式）中的文件</summary>
        public List<ShenQingWJ> GetSQFileList(Guid ajbh, string strBGDMList)
        {
            List<object> values = new List<object> { ajbh };
            // For "'110101', '100001'" each part is trimmed of spaces and then of quotes, giving
            // 110101 and 100001; empty parts, such as the middle one in "'a',,'b'", are dropped.
            foreach (string code in strBGDMList.Split(','))
                if (code.Trim().Trim('\'') != "") values.Add(code.Trim().Trim('\''));
            // Count - 1 leaves out ajbh, so the IN list gets one mark per code.
            return DbHelper.List(Map, Select + "WHERE ANJUANBH = ? AND BIAOGEDM IN (" + DbHelper.Marks(values.Count - 1) + ") ORDER BY WENJIANBH", values.ToArray());
        }

        /// <summary>案卷的全部文件（按表格代码排序）</summary>
        public List<ShenQingWJ> GetShenQingWJList(Guid AnjuanBH)
        {
            return DbHelper.List(Map, Select + "WHERE ANJUANBH = ? ORDER BY BIAOGEDM", AnjuanBH);
        }

        /// <summary>案卷中某表格代码的文件，没有时为 null</summary>
        public ShenQingWJ GetShenQingWJ(Guid AnjuanBH, string bgdm)
        {
            // If several files in one case share the form code, only one of them is returned.
            return DbHelper.First(Map, Select + "WHERE ANJUANBH = ? AND BIAOGEDM = ?", AnjuanBH, bgdm);
        }
    }
}
