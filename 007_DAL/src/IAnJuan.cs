using System;
using System.Collections.Generic;
using System.Data;
using Model;

namespace DAL
{
    /// <summary>
    /// 案卷（DZSQ_KHD_ANJUAN）及其申请信息（DZSQ_KHD_SHENQINGXX）
    /// </summary>
    public class IAnJuan
    {
        private const string Columns = "A.ANJUANBH, A.SHENQINGBH, A.ANJUANMC, A.ANJUANLX, A.ANJUANZT, A.ANJUANH, A.ANJUANBBH, A.ANJUANBLJ, A.QIANMINGRQ, A.QIANMINGCN, A.NEIBUBH, A.BEIZHU";

        private static AnJuan Map(DataRow r)
        {
            AnJuan a = new AnJuan();
            a.ANJUANBH = DbHelper.Guid(r["ANJUANBH"]);
            a.SHENQINGBH = DbHelper.Guid(r["SHENQINGBH"]);
            a.ANJUANMC = DbHelper.Text(r["ANJUANMC"]);
            a.ANJUANLX = (EmAJLX)DbHelper.Int(r["ANJUANLX"]);
            a.ANJUANZT = (EmAJZT)DbHelper.Int(r["ANJUANZT"]);
            a.ANJUANH = DbHelper.Text(r["ANJUANH"]);
            a.ANJUANBBH = DbHelper.Text(r["ANJUANBBH"]);
            a.ANJUANBLJ = DbHelper.Text(r["ANJUANBLJ"]);
            a.QIANMINGRQ = DbHelper.Date(r["QIANMINGRQ"]);
            a.QIANMINGCN = DbHelper.Text(r["QIANMINGCN"]);
            a.NEIBUBH = DbHelper.Text(r["NEIBUBH"]);
            a.BEIZHU = DbHelper.Text(r["BEIZHU"]);
            a.Files = new IShenQingWJ().GetSQFileList(a.ANJUANBH);
            return a;
        }

        private static ShenQingListFiles MapFiles(DataRow r)
        {
            ShenQingXX x = new ShenQingXX();
            x.SHENQINGBH = DbHelper.Guid(r["SHENQINGBH"]);
            x.ShenQingLX = (EmSQLX)DbHelper.Int(r["SHENQINGLX"]);
            x.SHENQINGH = DbHelper.Text(r["SHENQINGH"]);
            x.PCTSQH = DbHelper.Text(r["PCTSQH"]);
            x.WEINEIBH = DbHelper.Text(r["WEINEIBH"]);
            x.FAMINGMC = DbHelper.Text(r["FAMINGMC"]);
            return new ShenQingListFiles { AJ = Map(r), SQXX = x };
        }

        /// <summary>案卷及其申请信息的查询</summary>
        private static string FilesSql(string where)
        {
            return "SELECT " + Columns + ", X.SHENQINGLX, X.SHENQINGH, X.PCTSQH, X.WEINEIBH, X.FAMINGMC FROM DZSQ_KHD_ANJUAN A, DZSQ_KHD_SHENQINGXX X WHERE A.SHENQINGBH = X.SHENQINGBH AND " + where + " ORDER BY A.ANJUANMC";
        }

        /// <summary>满足条件的案卷及其申请信息</summary>
        internal static List<ShenQingListFiles> ListFiles(string where, params object[] values)
        {
            return DbHelper.List(MapFiles, FilesSql(where), values);
        }

        private static ShenQingListFiles FirstFiles(string where, params object[] values)
        {
            return DbHelper.First(MapFiles, FilesSql(where), values);
        }

        private static string Sql(string where)
        {
            return "SELECT " + Columns + " FROM DZSQ_KHD_ANJUAN A WHERE " + where + " ORDER BY A.ANJUANMC";
        }

        /// <summary>新增案卷</summary>
        public int Insert(AnJuan aj)
        {
            return DbHelper.Execute("INSERT INTO DZSQ_KHD_ANJUAN (ANJUANBH, SHENQINGBH, ANJUANMC, ANJUANLX, ANJUANZT, ANJUANH, ANJUANBBH, ANJUANBLJ, QIANMINGRQ, QIANMINGCN, NEIBUBH, BEIZHU) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                aj.ANJUANBH, aj.SHENQINGBH, aj.ANJUANMC, aj.ANJUANLX, aj.ANJUANZT, aj.ANJUANH, aj.ANJUANBBH, aj.ANJUANBLJ, aj.QIANMINGRQ, aj.QIANMINGCN, aj.NEIBUBH, aj.BEIZHU);
        }

        /// <summary>签名后：状态、案卷包路径、签名日期与证书名称</summary>
        public int UpdateAJZT(EmAJZT ajzt, string anjuanBLJ, DateTime dtSign, string qianmcn, Guid ajbh)
        {
            return DbHelper.Execute("UPDATE DZSQ_KHD_ANJUAN SET ANJUANZT = ?, ANJUANBLJ = ?, QIANMINGRQ = ?, QIANMINGCN = ? WHERE ANJUANBH = ?", ajzt, anjuanBLJ, dtSign, qianmcn, ajbh);
        }

        /// <summary>状态与案卷包编号</summary>
        public int UpdateAJZT(EmAJZT ajzt, string anjuanBBH, Guid ajbh)
        {
            return DbHelper.Execute("UPDATE DZSQ_KHD_ANJUAN SET ANJUANZT = ?, ANJUANBBH = ? WHERE ANJUANBH = ?", ajzt, anjuanBBH, ajbh);
        }

        /// <summary>状态与退回原因</summary>
        public int UpdateAJZT(EmAJZT ajzt, Guid ajbh, string strReject)
        {
            return DbHelper.Execute("UPDATE DZSQ_KHD_ANJUAN SET ANJUANZT = ?, BEIZHU = ? WHERE ANJUANBH = ?", ajzt, strReject, ajbh);
        }

        /// <summary>按案卷包编号：案卷号、状态与备注</summary>
        public int UpdateAJZT(string anjuanh, EmAJZT ajzt, string ajbbh, string beizhu)
        {
            return DbHelper.Execute("UPDATE DZSQ_KHD_ANJUAN SET ANJUANH = ?, ANJUANZT = ?, BEIZHU = ? WHERE ANJUANBBH = ?", anjuanh, ajzt, beizhu, ajbbh);
        }

        /// <summary>取消签名：回到编辑状态，清除案卷包与签名</summary>
        public int CancelSignAnJuan(Guid ajbh)
        {
            return DbHelper.Execute("UPDATE DZSQ_KHD_ANJUAN SET ANJUANZT = ?, ANJUANBLJ = NULL, QIANMINGRQ = NULL, QIANMINGCN = NULL WHERE ANJUANBH = ?", EmAJZT.Editing, ajbh);
        }

        /// <summary>案卷包编号</summary>
        public int UpdateAJBBH(string anjuanBBH, Guid ajbh)
        {
            return DbHelper.Execute("UPDATE DZSQ_KHD_ANJUAN SET ANJUANBBH = ? WHERE ANJUANBH = ?", anjuanBBH, ajbh);
        }

        /// <summary>某状态的案卷数量</summary>
        public int GetAnJuanNum(EmAJZT ajzt)
        {
            return DbHelper.Count("SELECT COUNT(*) FROM DZSQ_KHD_ANJUAN WHERE ANJUANZT = ?", ajzt);
        }

        /// <summary>两种状态之一的案卷数量</summary>
        public int GetAnJuanNum(EmAJZT ajzt1, EmAJZT ajzt2)
        {
            return DbHelper.Count("SELECT COUNT(*) FROM DZSQ_KHD_ANJUAN WHERE ANJUANZT IN (?, ?)", ajzt1, ajzt2);
        }

        /// <summary>某状态、某类型的案卷数量</summary>
        public int GetAnJuanNum(EmAJZT ajzt, EmAJLX ajlx)
        {
            return DbHelper.Count("SELECT COUNT(*) FROM DZSQ_KHD_ANJUAN WHERE ANJUANZT = ? AND ANJUANLX = ?", ajzt, ajlx);
        }

        /// <summary>两种状态之一、某类型的案卷数量</summary>
        public int GetAnJuanNum(EmAJZT ajzt1, EmAJZT ajzt2, EmAJLX ajlx)
        {
            return DbHelper.Count("SELECT COUNT(*) FROM DZSQ_KHD_ANJUAN WHERE ANJUANZT IN (?, ?) AND ANJUANLX = ?", ajzt1, ajzt2, ajlx);
        }

        /// <summary>按案卷包编号，没有时为 null</summary>
        public AnJuan GetAnJuanByAnJuanBBH(string AnJuanBBH)
        {
            return DbHelper.First(Map, Sql("A.ANJUANBBH = ?"), AnJuanBBH);
        }

        /// <summary>按案卷包编号，只找新建（编辑中）的案卷</summary>
        public ShenQingListFiles GetSQInfoByAnJuanBBH(string AnJuanBBH)
        {
            return FirstFiles("A.ANJUANBBH = ? AND A.ANJUANZT = ?", AnJuanBBH, EmAJZT.Editing);
        }

        /// <summary>按申请类型、申请号、PCT申请号与委内编号（空值与 "" 相同），不论案卷状态</summary>
        public ShenQingListFiles GetSQInfoByAnJuanBBH(EmSQLX t_sqlx, string shengqingh, string pctsqh, string weineibh)
        {
            return FirstFiles("X.SHENQINGLX = ? AND IIF(X.SHENQINGH IS NULL, '', X.SHENQINGH) = ? AND IIF(X.PCTSQH IS NULL, '', X.PCTSQH) = ? AND IIF(X.WEINEIBH IS NULL, '', X.WEINEIBH) = ?",
                t_sqlx, shengqingh ?? "", pctsqh ?? "", weineibh ?? "");
        }

        /// <summary>按案卷编号</summary>
        public ShenQingListFiles GetSQInfoByAnJuanBH(Guid AnJuanBH)
        {
            return FirstFiles("A.ANJUANBH = ?", AnJuanBH);
        }

        /// <summary>案卷名称</summary>
        public int UpdateAJMC(string mc, Guid ajbh)
        {
            return DbHelper.Execute("UPDATE DZSQ_KHD_ANJUAN SET ANJUANMC = ? WHERE ANJUANBH = ?", mc, ajbh);
        }

        /// <summary>一件申请的案卷</summary>
        public List<AnJuan> GetAnJuanListByShenQingBH(Guid sqbh)
        {
            return DbHelper.List(Map, Sql("A.SHENQINGBH = ?"), sqbh);
        }

        /// <summary>申请号为 str 的申请的案卷</summary>
        public List<AnJuan> GetAnJuanListByShenQingBH(string str)
        {
            return DbHelper.List(Map, Sql("A.SHENQINGBH IN (SELECT SHENQINGBH FROM DZSQ_KHD_SHENQINGXX WHERE SHENQINGH = ?)"), str);
        }

        /// <summary>更改案卷名称</summary>
        public int ChangeAnjuanMC(string newname, Guid ajbh)
        {
            return UpdateAJMC(newname, ajbh);
        }

        /// <summary>更改案卷内部编号</summary>
        public int ChangeNeiBuBH(string newnbbh, Guid ajbh)
        {
            return DbHelper.Execute("UPDATE DZSQ_KHD_ANJUAN SET NEIBUBH = ? WHERE ANJUANBH = ?", newnbbh, ajbh);
        }

        /// <summary>数据库修改密码（Jet：ALTER DATABASE PASSWORD 新密码 旧密码；DAL 的连接不带密码）</summary>
        public int ChangeDBPassword()
        {
            return DbHelper.Execute("ALTER DATABASE PASSWORD NULL NULL");
        }

        /// <summary>删除案卷及其文件</summary>
        public int Delete(Guid ajbh)
        {
            DbHelper.Execute("DELETE FROM DZSQ_KHD_SHENQINGWJ WHERE ANJUANBH = ?", ajbh);
            return DbHelper.Execute("DELETE FROM DZSQ_KHD_ANJUAN WHERE ANJUANBH = ?", ajbh);
        }
    }
}
