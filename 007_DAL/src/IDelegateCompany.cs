/*
 * Reads and writes the agency table DZSQ_KHD_DAILIJG and the agent table DZSQ_KHD_DAILIREN through
 * DbHelper, one SQL statement per method, with the ? placeholders filled from the arguments in
 * order. The agency side has no key, so Delete, Update and Select act on the whole table at once.
 * Agents are keyed by ID and are linked to an agency only by the DAILIJGDM value they carry, which
 * SelectPersonCb matches against the stored agency code.
 */
using System.Data;
using Model;

namespace DAL
{
    /// <summary>
    /// 代理机构（DZSQ_KHD_DAILIJG，一行）与代理人（DZSQ_KHD_DAILIREN）
    /// </summary>
    public class IDelegateCompany
    {
        /// <summary>新增代理机构</summary>
        public int Insert(string DAILIJGDM, string DAILIJGMC)
        {
            // No existing row is removed first, so a second Insert leaves two agency rows, and
            // SelectPersonCb then returns the agents of either code.
            return DbHelper.Execute("INSERT INTO DZSQ_KHD_DAILIJG (DAILIJGDM, DAILIJGMC) VALUES (?, ?)", DAILIJGDM, DAILIJGMC);
        }

        /// <summary>删除代理机构</summary>
        public int Delete()
        {
            return DbHelper.Execute("DELETE FROM DZSQ_KHD_DAILIJG");
        }

        /// <summary>删除全部代理人</summary>
        public int DeleteDlr()
        {
            return DbHelper.Execute("DELETE FROM DZSQ_KHD_DAILIREN");
        }

        /// <summary>更新代理机构代码</summary>
        public int Update(string DAILIJGDM)
        {
            // Only the agency row changes and agents keep their old DAILIJGDM, so after a change
            // of code SelectPersonCb no longer lists them unless they are updated too.
            return DbHelper.Execute("UPDATE DZSQ_KHD_DAILIJG SET DAILIJGDM = ?", DAILIJGDM);
        }

        /// <summary>代理机构，没有时为 null</summary>
        public DelegateCompany Select()
        {
            return DbHelper.First(r => new DelegateCompany { DAILIJGDM = DbHelper.Text(r["DAILIJGDM"]), DAILIJGMC = DbHelper.Text(r["DAILIJGMC"]) },
                "SELECT DAILIJGDM, DAILIJGMC FROM DZSQ_KHD_DAILIJG");
        }

        /// <summary>新增代理人，返回代理人编号</summary>
        public int InsertPerson(clsDelegatePerson person)
        {
            return DbHelper.Insert("INSERT INTO DZSQ_KHD_DAILIREN (XINGMING, ZHIYEZH, DIANHUA, DAILIJGDM) VALUES (?, ?, ?, ?)",
                person.XINGMING, person.ZHIYEZH, person.DIANHUA, person.DAILIJGDM);
        }

        /// <summary>删除代理人</summary>
        public int DeletePerson(int id)
        {
            return DbHelper.Execute("DELETE FROM DZSQ_KHD_DAILIREN WHERE ID = ?", id);
        }

        /// <summary>按代理人编号更新</summary>
        public int UpdatePerson(clsDelegatePerson person)
        {
            return DbHelper.Execute("UPDATE DZSQ_KHD_DAILIREN SET XINGMING = ?, ZHIYEZH = ?, DIANHUA = ?, DAILIJGDM = ? WHERE ID = ?",
                person.XINGMING, person.ZHIYEZH, person.DIANHUA, person.DAILIJGDM, person.ID);
        }

        /// <summary>全部代理人</summary>
        public DataSet SelectPerson()
        {
            return DbHelper.Query("DZSQ_KHD_DAILIREN", "SELECT ID, XINGMING, ZHIYEZH, DIANHUA, DAILIJGDM FROM DZSQ_KHD_DAILIREN ORDER BY ID");
        }

        /// <summary>当前代理机构的代理人（供下拉框选择）</summary>
        public DataSet SelectPersonCb()
        {
            return DbHelper.Query("DZSQ_KHD_DAILIREN", "SELECT P.ID, P.XINGMING FROM DZSQ_KHD_DAILIREN P, DZSQ_KHD_DAILIJG J WHERE P.DAILIJGDM = J.DAILIJGDM ORDER BY P.ID");
        }
    }
}
