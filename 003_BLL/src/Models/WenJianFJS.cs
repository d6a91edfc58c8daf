using System.Collections.Generic;
using DAL;
using Model;

namespace BLL.Models
{
	/// <summary>
	/// Each method creates a fresh DAL.IWenJianFJ and passes its arguments through; the return
	/// value is whatever the data layer reports.
	/// </summary>
	public class WenJianFJS
	{
		/// <summary>
		/// 从通知书中获取附件（暂且也就只能获取数量）
		/// </summary>
		/// <param name="wjfj"></param>
		/// <returns></returns>
        public int InsertFromTZS(WenJianFJ wjfj)
		{
            IWenJianFJ iwjfj = new DAL.IWenJianFJ();
            return iwjfj.InsertFromTZS(wjfj);
		}

		/// <summary>
		/// 通过通知书编号删除附件（物理上没有附件，只有数量）
		/// </summary>
		/// <param name="tzsbh"></param>
		/// <returns></returns>
		public int DeleteFromTZS(string tzsbh)
		{
            IWenJianFJ iwjfj = new DAL.IWenJianFJ();
            return iwjfj.DeleteFromTZS(tzsbh);
		}
        /// <summary>
        /// 获得通知书中的附件列表
        /// </summary>
        /// <param name="tzsbh"></param>
        /// <returns></returns>
		public List<WenJianFJ> GetFuJianList(string tzsbh)
		{
            IWenJianFJ iwjfj = new DAL.IWenJianFJ();
			return iwjfj.GetFuJianList(tzsbh);
		}
	}
}
