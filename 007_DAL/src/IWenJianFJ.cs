/*
 * Reads and writes the attachment rows of a notice in DZSQ_KHD_WENJIANFJ, linked to their notice
 * by TONGZHISBH; ITongZhiShu also deletes these rows when it removes notices.
 */
using System.Collections.Generic;
using System.Data;
using Model;

namespace DAL
{
    /// <summary>
    /// 通知书附件（DZSQ_KHD_WENJIANFJ）：只有名称和数量
    /// </summary>
    public class IWenJianFJ
    {
        private static WenJianFJ Map(DataRow r)
        {
            WenJianFJ f = new WenJianFJ();
            f.FUJIANBH = DbHelper.Int(r["FUJIANBH"]);
            f.TONGZHISBH = DbHelper.Text(r["TONGZHISBH"]);
            f.FUJIANMC = DbHelper.Text(r["FUJIANMC"]);
            f.SHULIANG = DbHelper.Int(r["SHULIANG"]);
            return f;
        }

        /// <summary>记录通知书中的一个附件，返回附件编号</summary>
        public int InsertFromTZS(WenJianFJ wjfj)
        {
            // FUJIANBH is not inserted, so the database assigns it, and GetFuJianList returns the
            // attachments in the order of that number.
            return DbHelper.Insert("INSERT INTO DZSQ_KHD_WENJIANFJ (TONGZHISBH, FUJIANMC, SHULIANG) VALUES (?, ?, ?)", wjfj.TONGZHISBH, wjfj.FUJIANMC, wjfj.SHULIANG);
        }

        /// <summary>删除通知书的全部附件</summary>
        public int DeleteFromTZS(string tzsbh)
        {
            return DbHelper.Execute("DELETE FROM DZSQ_KHD_WENJIANFJ WHERE TONGZHISBH = ?", tzsbh);
        }

        /// <summary>通知书的附件</summary>
        public List<WenJianFJ> GetFuJianList(string tzsbh)
        {
            return DbHelper.List(Map, "SELECT FUJIANBH, TONGZHISBH, FUJIANMC, SHULIANG FROM DZSQ_KHD_WENJIANFJ WHERE TONGZHISBH = ? ORDER BY FUJIANBH", tzsbh);
        }
    }
}
