/*
 * Keeps downloaded notices in DZSQ_KHD_TONGZHISHU, keyed by a TONGZHISBH string that the caller
 * supplies, and removes their attachment rows in DZSQ_KHD_WENJIANFJ along with them. Reads go
 * through Select and Map. The counts and lists filter on sending date, on reply state (TONGZHISZT
 * compared with YHF) and on the delete flag SHIFOUSC. Deleting takes two steps:
 * DeleteTongZhiShuFirst only sets SHIFOUSC to Shi, so the notice drops out of every list that asks
 * for Fou, and DeleteTongZhiShuSecond removes the row and its attachments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;

namespace DAL
{
    /// <summary>
    /// 通知书（DZSQ_KHD_TONGZHISHU）
    /// </summary>
    public class ITongZhiShu
    {
        private const string Select = "SELECT TONGZHISBH, SHENQINGBH, SHENQINGH, SHENQINGLX, TONGZHISMC, FAWENR, TONGZHISZT, SHIFOUSC, DAOCHUZT FROM DZSQ_KHD_TONGZHISHU ";

        private static TongZhiShu Map(DataRow r)
        {
            TongZhiShu t = new TongZhiShu();
            t.TONGZHISBH = DbHelper.Text(r["TONGZHISBH"]);
            t.SHENQINGBH = DbHelper.Guid(r["SHENQINGBH"]);
            t.SHENQINGH = DbHelper.Text(r["SHENQINGH"]);
            t.SHENQINGLX = (EmSQLX)DbHelper.Int(r["SHENQINGLX"]);
            t.TONGZHISMC = DbHelper.Text(r["TONGZHISMC"]);
            t.FAWENR = DbHelper.Date(r["FAWENR"]);
            t.TONGZHISZT = (EmTZSZT)DbHelper.Int(r["TONGZHISZT"]);
            t.SHIFOUSC = (EmSFSC)DbHelper.Int(r["SHIFOUSC"]);
            t.DAOCHUZT = DbHelper.Text(r["DAOCHUZT"]);
            return t;
        }

        /// <summary>新增通知书</summary>
        public int Insert(TongZhiShu tzs)
        {
            // The key comes from tzs and is not generated, so Exists can tell in advance whether
            // Insert or UpdateTongZhiShu applies.
            return DbHelper.Execute("INSERT INTO DZSQ_KHD_TONGZHISHU (TONGZHISBH, SHENQINGBH, SHENQINGH, SHENQINGLX, TONGZHISMC, FAWENR, TONGZHISZT, SHIFOUSC, DAOCHUZT) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                tzs.TONGZHISBH, tzs.SHENQINGBH, tzs.SHENQINGH, tzs.SHENQINGLX, tzs.TONGZHISMC, tzs.FAWENR, tzs.TONGZHISZT, tzs.SHIFOUSC, tzs.DAOCHUZT);
        }

        /// <summary>通知书是否已存在</summary>
        public bool Exists(string TongZhiSBH)
        {
            return DbHelper.Count("SELECT COUNT(*) FROM DZSQ_KHD_TONGZHISHU WHERE TONGZHISBH = ?", TongZhiSBH) > 0;
        }

        /// <summary>按通知书编号更新其余各项</summary>
        public int UpdateTongZhiShu(TongZhiShu tzs)
        {
            // The key is the last value because its mark sits in the WHERE clause, after the eight
            // SET marks.
            return DbHelper.Execute("UPDATE DZSQ_KHD_TONGZHISHU SET SHENQINGBH = ?, SHENQINGH = ?, SHENQINGLX = ?, TONGZHISMC = ?, FAWENR = ?, TONGZHISZT = ?, SHIFOUSC = ?, DAOCHUZT = ? WHERE TONGZHISBH = ?",
                tzs.SHENQINGBH, tzs.SHENQINGH, tzs.SHENQINGLX, tzs.TONGZHISMC, tzs.FAWENR, tzs.TONGZHISZT, tzs.SHIFOUSC, tzs.DAOCHUZT, tzs.TONGZHISBH);
        }

        /// <summary>已下载的通知书数量（按是否删除）</summary>
        public int GetDownloadNoticeNum(EmSFSC sfsc)
        {
            // Counts every notice with that flag, whatever its state or date.
            return DbHelper.Count("SELECT COUNT(*) FROM DZSQ_KHD_TONGZHISHU WHERE SHIFOUSC = ?", sfsc);
        }

        /// <summary>已下载的通知书数量（按状态和是否删除）</summary>
        public int GetDownloadNoticeNum(EmTZSZT tzszt, EmSFSC sfsc)
        {
            return DbHelper.Count("SELECT COUNT(*) FROM DZSQ_KHD_TONGZHISHU WHERE TONGZHISZT = ? AND SHIFOUSC = ?", tzszt, sfsc);
        }

        /// <summary>发文日不早于 earlydate、尚未答复且未删除的通知书数量</summary>
        public int GetWaitForReplyNoticeNum(DateTime earlydate)
        {
            // A notice counts as unanswered when its state is anything but YHF.
            return DbHelper.Count("SELECT COUNT(*) FROM DZSQ_KHD_TONGZHISHU WHERE FAWENR >= ? AND TONGZHISZT <> ? AND SHIFOUSC = ?", earlydate, EmTZSZT.YHF, EmSFSC.Fou);
        }

        /// <summary>全部通知书</summary>
        public List<TongZhiShu> GetTongZhiShuList()
        {
            return DbHelper.List(Map, Select + "ORDER BY FAWENR DESC");
        }

        /// <summary>按是否删除</summary>
        public List<TongZhiShu> GetTongZhiShuList(EmSFSC sfsc)
        {
            return DbHelper.List(Map, Select + "WHERE SHIFOUSC = ? ORDER BY FAWENR DESC", sfsc);
        }

        /// <summary>按通知书编号</summary>
        public List<TongZhiShu> GetTongZhiShuList(string str)
        {
            // The key is matched exactly, not by containment.
            return DbHelper.List(Map, Select + "WHERE TONGZHISBH = ?", str);
        }

        /// <summary>发文日不早于 earlydate、未删除的通知书</summary>
        public List<TongZhiShu> GetTongZhiShuList(DateTime earlydate)
        {
            return DbHelper.List(Map, Select + "WHERE FAWENR >= ? AND SHIFOUSC = ? ORDER BY FAWENR DESC", earlydate, EmSFSC.Fou);
        }

        /// <summary>一件申请的通知书</summary>
        public List<TongZhiShu> GetTongZhiShuList(Guid sqbh)
        {
            return DbHelper.List(Map, Select + "WHERE SHENQINGBH = ? ORDER BY FAWENR DESC", sqbh);
        }

        /// <summary>发文日不早于 earlydate、尚未答复且未删除的通知书</summary>
        public List<TongZhiShu> GetWaitForReplyTZSList(DateTime earlydate)
        {
            return DbHelper.List(Map, Select + "WHERE FAWENR >= ? AND TONGZHISZT <> ? AND SHIFOUSC = ? ORDER BY FAWENR DESC", earlydate, EmTZSZT.YHF, EmSFSC.Fou);
        }

        /// <summary>
        /// 组合查询：发文日不早于 earlydate、未删除，申请大类为勾选的普通/PCT/复审无效之一，
        /// bSFDF 为真时是已答复的、否则是未答复的；申请号与通知书名称非空时按包含查找
        /// </summary>
        public List<TongZhiShu> GetTongZhiShuList(DateTime earlydate, bool bPTSQ, bool bPCT, bool bFSWX, bool bSFDF, string sqh, string tzsname)
        {
            // The first three values line up with the first three marks: FAWENR, SHIFOUSC and
            // TONGZHISZT.
            List<object> values = new List<object> { earlydate, EmSFSC.Fou, EmTZSZT.YHF };
            List<object> kinds = new List<object>();
            if (bPTSQ) kinds.AddRange(new object[] { EmSQLX.FMSQ, EmSQLX.XXSQ, EmSQLX.WGSQ });
            if (bPCT) kinds.AddRange(new object[] { EmSQLX.PFSQ, EmSQLX.PXSQ });
            if (bFSWX) kinds.AddRange(new object[] { EmSQLX.FSSQ, EmSQLX.WXSQ });
            // Example: bPTSQ and bFSWX true with bPCT false give five kinds (FMSQ, XXSQ, WGSQ,
            // FSSQ, WXSQ) and five IN marks. With bSFDF true the SQL has TONGZHISZT = ?, so only
            // YHF notices come back; with false it has <> ?, so those are left out.
            string sql = Select + "WHERE FAWENR >= ? AND SHIFOUSC = ? AND TONGZHISZT " + (bSFDF ? "=" : "<>") + " ? AND SHENQINGLX IN (" + DbHelper.Marks(kinds.Count) + ")";
            values.AddRange(kinds);
            // The LIKE clauses are appended in the same order as their values, application number
            // before notice name, and an empty or null filter adds neither clause nor value.
            if (!string.IsNullOrEmpty(sqh))
            {
                sql += " AND SHENQINGH LIKE ?";
                values.Add("%" + sqh + "%");
            }
            if (!string.IsNullOrEmpty(tzsname))
            {
                sql += " AND TONGZHISMC LIKE ?";
                values.Add("%" + tzsname + "%");
            }
            // The date order, newest first, is added last so that it follows every optional
            // clause.
            return DbHelper.List(Map, sql + " ORDER BY FAWENR DESC", values.ToArray());
        }

        /// <summary>更新通知书状态</summary>
        public int UpdateTongZhiShuZhuangTai(EmTZSZT tzszt, string tzsbh)
        {
            return DbHelper.Execute("UPDATE DZSQ_KHD_TONGZHISHU SET TONGZHISZT = ? WHERE TONGZHISBH = ?", tzszt, tzsbh);
        }

        /// <summary>更新导出状态</summary>
        public int UpdateTongZhiShuDaoChuZT(string daochuZT, string tzsbh)
        {
            return DbHelper.Execute("UPDATE DZSQ_KHD_TONGZHISHU SET DAOCHUZT = ? WHERE TONGZHISBH = ?", daochuZT, tzsbh);
        }

        /// <summary>第一次删除：标记为已删除</summary>
        public int DeleteTongZhiShuFirst(string tzsbh)
        {
            // The row stays in the table; only the lists and counts that ask for Fou leave it out.
            return DbHelper.Execute("UPDATE DZSQ_KHD_TONGZHISHU SET SHIFOUSC = ? WHERE TONGZHISBH = ?", EmSFSC.Shi, tzsbh);
        }

        /// <summary>第二次删除：删除通知书及其附件</summary>
        public int DeleteTongZhiShuSecond(string tzsbh)
        {
            // Attachments go first, and the return value counts only notice rows. The two deletes
            // are separate calls, so if the second one fails the attachments are already gone.
            DbHelper.Execute("DELETE FROM DZSQ_KHD_WENJIANFJ WHERE TONGZHISBH = ?", tzsbh);
            return DbHelper.Execute("DELETE FROM DZSQ_KHD_TONGZHISHU WHERE TONGZHISBH = ?", tzsbh);
        }

        /// <summary>删除一件申请的全部通知书及其附件</summary>
        public int DeleteTongZhiShuAllBySqh(Guid sqh)
        {
            // This has to run before the notices are deleted, because the subquery finds the
            // attachments through those notice rows.
            DbHelper.Execute("DELETE FROM DZSQ_KHD_WENJIANFJ WHERE TONGZHISBH IN (SELECT TONGZHISBH FROM DZSQ_KHD_TONGZHISHU WHERE SHENQINGBH = ?)", sqh);
            return DbHelper.Execute("DELETE FROM DZSQ_KHD_TONGZHISHU WHERE SHENQINGBH = ?", sqh);
        }
    }
}
