/*
 * Business-layer wrappers over the data layer for two record kinds: ShenQingWJS serves ShenQingWJ
 * records and AnJuanS serves AnJuan records. Every method builds a new DAL.IShenQingWJ or
 * DAL.IAnJuan, passes its arguments through unchanged and returns the DAL result as is. As a
 * result, neither class holds state, opens anything itself or catches exceptions. Callers such as
 * clsPreCompute use these classes instead of reaching the DAL directly, and what the returned
 * counts or lists mean is set by the DAL methods they reach.
 */
using System;
using System.Collections.Generic;
using Model;
using DAL;

namespace BLL.Models
{
    /// <summary>
    /// There are no fields, because each call gets its own DAL.IShenQingWJ, so two calls share
    /// nothing on this side and any instance works as well as a fresh one.
    /// </summary>
    public class ShenQingWJS
    {
        /// <summary>
        /// The DAL's int comes back unchanged, and this layer neither checks nor interprets it.
        /// </summary>
        public int Insert(Model.ShenQingWJ sqwj)
        {
            return new DAL.IShenQingWJ().Insert(sqwj);
        }

        public int GetShenQingWJNum(EmAJZT ajzt)
        {
            return new DAL.IShenQingWJ().GetShenQingWJNum(ajzt);
        }

        /// <summary>
        /// The overloads narrow by an EmAJZT value alone or together with an EmAJLX value, and each
        /// goes to the DAL overload with the same parameters.
        /// </summary>
        public int GetShenQingWJNum(EmAJZT ajzt, EmAJLX ajlx)
        {
            return new DAL.IShenQingWJ().GetShenQingWJNum(ajzt, ajlx);
        }

        public List<Model.ShenQingListFiles> GetShenQingXXWJ(EmAJZT ajzt, EmAJLX ajlx)
        {
            return new DAL.IShenQingWJ().GetShenQingXXWJ(ajzt, ajlx);
        }

        /// <summary>
        /// This overload takes a list of EmAJZT values instead of one, and the list is passed on as
        /// is, so how null or empty is handled is up to the DAL.
        /// </summary>
        public List<Model.ShenQingListFiles> GetShenQingXXWJ(List<EmAJZT> lsAjzt, EmAJLX ajlx)
        {
            return new DAL.IShenQingWJ().GetShenQingXXWJ(lsAjzt, ajlx);
        }

        public List<Model.ShenQingListFiles> GetShenQingXXWJ(string str, bool flag)
        {
            return new DAL.IShenQingWJ().GetShenQingXXWJ(str, flag);
        }

        public List<Model.ShenQingListFiles> GetShenQingXXWJInDeletedXSQ(EmAJLX ajlx)
        {
            return new DAL.IShenQingWJ().GetShenQingXXWJInDeletedXSQ(ajlx);
        }

        public List<Model.ShenQingListFiles> GetShenQingXXWJInRejectXSQ(EmAJLX ajlx)
        {
            return new DAL.IShenQingWJ().GetShenQingXXWJInRejectXSQ(ajlx);
        }

        /// <summary>
        /// Delete has two overloads: this one keys on a bgdm string plus a Guid, and the one at the
        /// end of the class keys on a long wjbh.
        /// </summary>
        public int Delete(string bgdm, Guid ajbh)
        {
            return new DAL.IShenQingWJ().Delete(bgdm, ajbh);
        }

        //查出案卷内所有的已提交申请文件
        public List<Model.ShenQingWJ> GetSQFileList(Guid ajbh)
        {
            return new DAL.IShenQingWJ().GetSQFileList(ajbh);
        }
        //查出案卷内所有的已提交申请文件
        public List<Model.ShenQingWJ> GetSQFileList(Guid ajbh, string strBGDMList)
        {
            return new DAL.IShenQingWJ().GetSQFileList(ajbh, strBGDMList);
        }

        public List<Model.ShenQingWJ> GetShenQingWJList(Guid AnjuanBH)
        {
            return new DAL.IShenQingWJ().GetShenQingWJList(AnjuanBH);
        }
        //根据案卷编号及报告代码查申请文件
        public Model.ShenQingWJ GetShenQingWJ(Guid AnjuanBH, string bgdm)
        {
            // clsPreCompute calls this for each fee check and treats a null result as no such
            // file, which makes that fee zero.
            return new DAL.IShenQingWJ().GetShenQingWJ(AnjuanBH, bgdm);
        }
        /// <summary>
        /// 根据文件编号删除某个文件记录
        /// </summary>
        /// <param name="wjbh"></param>
        /// <returns></returns>
        public int Delete(long wjbh)
        {
            return new DAL.IShenQingWJ().Delete(wjbh);
        }
    }

    //案卷数据处理 
    public class AnJuanS
    {
        /// <summary>
        /// Every member of AnJuanS except ChangeDBPassword is an instance method that builds its
        /// own DAL.IAnJuan per call, as in ShenQingWJS.
        /// </summary>
        public int Insert(Model.AnJuan aj)
        {
            return new DAL.IAnJuan().Insert(aj);
        }

        /// <summary>
        /// The four UpdateAJZT overloads differ only in which extra values go with the EmAJZT
        /// value, and each maps onto the DAL overload with the same parameter order.
        /// </summary>
        public int UpdateAJZT(EmAJZT ajzt, string anjuanBLJ, DateTime dtSign, string qianmcn, Guid ajbh)
        {
            return new DAL.IAnJuan().UpdateAJZT(ajzt, anjuanBLJ, dtSign, qianmcn, ajbh);
        }
        public int UpdateAJZT(EmAJZT ajzt, string anjuanBBH, Guid ajbh)
        {
            return new DAL.IAnJuan().UpdateAJZT(ajzt, anjuanBBH, ajbh);
        }
        public int UpdateAJZT(EmAJZT ajzt, Guid ajbh, string strReject)
        {
            return new DAL.IAnJuan().UpdateAJZT(ajzt, ajbh, strReject);
        }
        public int UpdateAJZT(string anjuanh, EmAJZT ajzt, string ajbbh, string beizhu)
        {
            return new DAL.IAnJuan().UpdateAJZT(anjuanh,ajzt, ajbbh,beizhu);
        }
        public int CancelSignAnJuan(Guid ajbh)
        {
            return new DAL.IAnJuan().CancelSignAnJuan(ajbh);
        }

        public int UpdateAJBBH(string anjuanBBH, Guid ajbh)
        {
            return new DAL.IAnJuan().UpdateAJBBH(anjuanBBH, ajbh);
        }

        public int GetAnJuanNum(EmAJZT ajzt)
        {
            return new DAL.IAnJuan().GetAnJuanNum(ajzt);
        }

        /// <summary>
        /// The two-EmAJZT and EmAJZT-plus-EmAJLX overloads forward their arguments in the given
        /// order, and how ajzt1 and ajzt2 are combined is decided by the DAL, not here.
        /// </summary>
        public int GetAnJuanNum(EmAJZT ajzt1, EmAJZT ajzt2)
        {
            return new DAL.IAnJuan().GetAnJuanNum(ajzt1, ajzt2);
        }

        public int GetAnJuanNum(EmAJZT ajzt, EmAJLX ajlx)
        {
            return new DAL.IAnJuan().GetAnJuanNum(ajzt, ajlx);
        }

        public int GetAnJuanNum(EmAJZT ajzt1, EmAJZT ajzt2, EmAJLX ajlx)
        {
            return new DAL.IAnJuan().GetAnJuanNum(ajzt1, ajzt2, ajlx);
        }

        //根据案卷编号查询案卷信息
        public Model.AnJuan GetAnJuanByAnJuanBBH(string AnJuanBBH)
        {
            return new DAL.IAnJuan().GetAnJuanByAnJuanBBH(AnJuanBBH);
        }
        //根据案卷编号查询业务申请信息,案卷状态为NEW
        public Model.ShenQingListFiles GetSQInfoByAnJuanBBH(string AnJuanBBH)
        {
            return new DAL.IAnJuan().GetSQInfoByAnJuanBBH(AnJuanBBH);
        }
        
        //根据案卷编号查询业务申请信息，不考虑案卷状态
        public Model.ShenQingListFiles GetSQInfoByAnJuanBBH(EmSQLX t_sqlx, string shengqingh, string pctsqh, string weineibh)
        {
            return new DAL.IAnJuan().GetSQInfoByAnJuanBBH(t_sqlx, shengqingh, pctsqh, weineibh);
        }

        public Model.ShenQingListFiles GetSQInfoByAnJuanBH(Guid AnJuanBH)
        {
            return new DAL.IAnJuan().GetSQInfoByAnJuanBH(AnJuanBH);
        }

        /// <summary>
        /// UpdateAJMC and ChangeAnjuanMC both take a name and a Guid but reach different DAL
        /// methods, so swapping one for the other changes which DAL code runs.
        /// </summary>
        public int UpdateAJMC(string mc, Guid ajbh)
        {
            return new DAL.IAnJuan().UpdateAJMC(mc, ajbh);
        }

        public List<Model.AnJuan> GetAnJuanListByShenQingBH(Guid sqbh)
        {
            return new DAL.IAnJuan().GetAnJuanListByShenQingBH(sqbh);
        }

        public List<Model.AnJuan> GetAnJuanListByShenQingBH(string str)
        {
            return new DAL.IAnJuan().GetAnJuanListByShenQingBH(str);
        }

        /// <summary>
        /// 更改案卷名称
        /// </summary>
        /// <param name="newname">新的名称</param>
        /// <param name="ajbh">案卷编号</param>
        /// <returns></returns>
        public int ChangeAnjuanMC(string newname, Guid ajbh)
        {
            return new DAL.IAnJuan().ChangeAnjuanMC(newname, ajbh);
        }

        /// <summary>
        /// 更改案卷内部编号
        /// </summary>
        /// <param name="newnbbh"></param>
        /// <param name="ajbh"></param>
        /// <returns></returns>
        public int ChangeNeiBuBH(string newnbbh,Guid ajbh)
        {
            return new DAL.IAnJuan().ChangeNeiBuBH(newnbbh, ajbh);
        }

        /// <summary>
        /// 数据库修改密码
        /// </summary>
        /// <returns></returns>
        public static int ChangeDBPassword()
        {
            // This method is static, unlike the rest, so it needs no AnJuanS instance, but it
            // still builds a DAL.IAnJuan for the call and takes no arguments.
            return new DAL.IAnJuan().ChangeDBPassword();
        }

        /// <summary>
        /// 删除案卷
        /// </summary>
        /// <param name="ajbh"></param>
        /// <returns></returns>
        public int Delete(Guid ajbh)
        {
            return new DAL.IAnJuan().Delete(ajbh);
        }
    }
}
