/*
 * Business-layer facade for TongZhiShu records: every method builds a new ITongZhiShu, forwards
 * its arguments and returns the result unchanged. No state is kept between calls, so the methods
 * can be called in any order. Counts and update or delete results come back as int from
 * ITongZhiShu. The list method is overloaded by argument type: none, EmSFSC, string, DateTime,
 * Guid, or a full filter set.
 */
using System;
using System.Collections.Generic;
using DAL;
using Model;
namespace BLL.Models
{
    public class TongZhiShuS
    {
        /// <summary>
        /// 添加通知书数据记录
        /// </summary>
        public int Insert(TongZhiShu tzs)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            // Returns ITongZhiShu's int result unchanged. This layer does not look for an existing
            // record first; Exists is the separate call for that.
            return tzssObj.Insert(tzs);
        }

        /// <summary>
        /// 是否存在通知书记录
        /// </summary>
        public bool Exists(string TongZhiSBH)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            return tzssObj.Exists(TongZhiSBH);
        }

        /// <summary>
        /// 更新通知书数据记录
        /// </summary>
        public int UpdateTongZhiShu(TongZhiShu tzs)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            return tzssObj.UpdateTongZhiShu(tzs);
        }

        /// <summary>
        /// 获取下载的通知书的数目
        /// </summary>
        public int GetDownloadNoticeNum(EmSFSC sfsc)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            // This overload filters by EmSFSC alone; the two-argument overload at the end of the
            // class also takes an EmTZSZT.
            return tzssObj.GetDownloadNoticeNum(sfsc);
        }
        /// <summary>
        /// 获取所有未回复的通知书数目
        /// </summary>
        public int GetWaitForReplyNoticeNum(DateTime earlydate)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            return tzssObj.GetWaitForReplyNoticeNum(earlydate);
        }

        /// <summary>
        /// 获取所有通知书
        /// </summary>
        public List<TongZhiShu> GetTongZhiShuList()
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            return tzssObj.GetTongZhiShuList();
        }
        /// <summary>
        /// 通过参数获取通知书
        /// </summary>
        public List<TongZhiShu> GetTongZhiShuList(EmSFSC sfsc)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            // Overload resolution decides the query: an EmSFSC, string, DateTime or Guid argument
            // each reaches a different ITongZhiShu method. Passing a value of the wrong type
            // changes which records are read without any error.
            return tzssObj.GetTongZhiShuList(sfsc);
        }
        /// <summary>
        /// 获取指定通知书数据库记录
        /// </summary>
        public List<TongZhiShu> GetTongZhiShuList(string str)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            return tzssObj.GetTongZhiShuList(str);
        }

        /// <summary>
        /// 获取一定时间范围的TongZhiShu数据库记录
        /// </summary>
        public List<TongZhiShu> GetTongZhiShuList(DateTime earlydate)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            return tzssObj.GetTongZhiShuList(earlydate);
        }

        /// <summary>
        /// 获取未回复的通知书列表
        /// </summary>
        public List<TongZhiShu> GetWaitForReplyTZSList(DateTime earlydate)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            return tzssObj.GetWaitForReplyTZSList(earlydate);
        }


        /// <summary>
        /// 更新通知书的回复状态
        /// </summary>
        public int UpdateTongZhiShuZhuangTai(EmTZSZT tzszt, string tzsbh)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            // The state comes first and tzsbh second; both pass straight through.
            return tzssObj.UpdateTongZhiShuZhuangTai(tzszt, tzsbh);
        }

        /// <summary>
        /// 更新通知书的导出记录状态
        /// </summary>
        public int UpdateTongZhiShuDaoChuZT(string daochuZT, string tzsbh)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            // daochuZT is a plain string here, unlike the enum used for the reply state.
            return tzssObj.UpdateTongZhiShuDaoChuZT(daochuZT, tzsbh);
        }
        /// <summary>
        /// 删除TongZhiShu数据记录
        /// </summary>
        public int DeleteTongZhiShuFirst(string tzsbh)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            // DeleteTongZhiShuFirst and DeleteTongZhiShuSecond take the same tzsbh and differ only
            // in which ITongZhiShu method they call.
            return tzssObj.DeleteTongZhiShuFirst(tzsbh);
        }
        /// <summary>
        /// 通过申请号删除TongZhiShu数据记录
        /// </summary>
        public int DeleteTongZhiShuAllBySqh(Guid sqh)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            // Deletes by the Guid sqh instead of by tzsbh.
            return tzssObj.DeleteTongZhiShuAllBySqh(sqh);
        }
        /// <summary>
        /// 删除TongZhiShu数据记录
        /// </summary>
        public int DeleteTongZhiShuSecond(string tzsbh)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            return tzssObj.DeleteTongZhiShuSecond(tzsbh);
        }

        #region 通知书查询...

        public List<TongZhiShu> GetTongZhiShuList(DateTime earlydate, bool bPTSQ, bool bPCT, bool bFSWX, bool bSFDF, string sqh, string tzsname)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            // All seven filters pass through in the same order; ITongZhiShu interprets the bool
            // flags and the sqh and tzsname strings.
            return tzssObj.GetTongZhiShuList(earlydate, bPTSQ, bPCT, bFSWX, bSFDF, sqh, tzsname);
        }

        #endregion


        public List<TongZhiShu> GetTongZhiShuList(Guid sqbh)
        {
            ITongZhiShu tzobj = new ITongZhiShu();
            // Selected by a Guid argument, keyed by sqbh; the local has the same per-call lifetime
            // as in the other methods.
            return tzobj.GetTongZhiShuList(sqbh);
        }

        public int GetDownloadNoticeNum(EmTZSZT tzszt, EmSFSC sfsc)
        {
            ITongZhiShu tzssObj = new ITongZhiShu();
            // Two-filter count on EmTZSZT plus EmSFSC, compared with the single-filter count
            // above.
            return tzssObj.GetDownloadNoticeNum(tzszt,sfsc);
        }

    }
}
