using System;
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// 申请信息（DZSQ_KHD_SHENQINGXX）
    /// </summary>
    public class ShenQingXX
    {
        /// <summary>申请编号</summary>
        public Guid SHENQINGBH { get; set; }
        /// <summary>申请类型</summary>
        public EmSQLX ShenQingLX { get; set; }
        /// <summary>申请号</summary>
        public string SHENQINGH { get; set; }
        /// <summary>PCT申请号</summary>
        public string PCTSQH { get; set; }
        /// <summary>委内编号</summary>
        public string WEINEIBH { get; set; }
        /// <summary>发明名称</summary>
        public string FAMINGMC { get; set; }
    }

    /// <summary>
    /// 案卷（DZSQ_KHD_ANJUAN）
    /// </summary>
    public class AnJuan
    {
        /// <summary>案卷编号</summary>
        public Guid ANJUANBH { get; set; }
        /// <summary>所属申请编号</summary>
        public Guid SHENQINGBH { get; set; }
        /// <summary>案卷名称</summary>
        public string ANJUANMC { get; set; }
        /// <summary>案卷类型</summary>
        public EmAJLX ANJUANLX { get; set; }
        /// <summary>案卷状态</summary>
        public EmAJZT ANJUANZT { get; set; }
        /// <summary>案卷号</summary>
        public string ANJUANH { get; set; }
        /// <summary>案卷包编号</summary>
        public string ANJUANBBH { get; set; }
        /// <summary>案卷包路径</summary>
        public string ANJUANBLJ { get; set; }
        /// <summary>签名日期</summary>
        public DateTime QIANMINGRQ { get; set; }
        /// <summary>签名证书名称</summary>
        public string QIANMINGCN { get; set; }
        /// <summary>内部编号</summary>
        public string NEIBUBH { get; set; }
        /// <summary>备注（退回原因等）</summary>
        public string BEIZHU { get; set; }
        /// <summary>案卷的文件</summary>
        public List<ShenQingWJ> Files { get; set; }
    }

    /// <summary>
    /// 申请文件（DZSQ_KHD_SHENQINGWJ）
    /// </summary>
    public class ShenQingWJ
    {
        /// <summary>文件编号</summary>
        public long WENJIANBH { get; set; }
        /// <summary>案卷编号</summary>
        public Guid ANJUANBH { get; set; }
        /// <summary>表格代码</summary>
        public string BIAOGEDM { get; set; }
        /// <summary>文件名称</summary>
        public string WENJIANMC { get; set; }
        /// <summary>存储路径（相对数据目录）</summary>
        public string CUNCHULJ { get; set; }
        /// <summary>文件状态</summary>
        public EmWJZT WENJIANZT { get; set; }
        /// <summary>页数或项数</summary>
        public int COUNTS { get; set; }
    }

    /// <summary>
    /// 一个案卷及其申请信息
    /// </summary>
    public class ShenQingListFiles
    {
        /// <summary>案卷</summary>
        public AnJuan AJ { get; set; }
        /// <summary>申请信息</summary>
        public ShenQingXX SQXX { get; set; }
    }

    /// <summary>
    /// 通知书（DZSQ_KHD_TONGZHISHU）
    /// </summary>
    public class TongZhiShu
    {
        /// <summary>通知书编号</summary>
        public string TONGZHISBH { get; set; }
        /// <summary>申请编号</summary>
        public Guid SHENQINGBH { get; set; }
        /// <summary>申请号</summary>
        public string SHENQINGH { get; set; }
        /// <summary>申请类型</summary>
        public EmSQLX SHENQINGLX { get; set; }
        /// <summary>通知书名称</summary>
        public string TONGZHISMC { get; set; }
        /// <summary>发文日</summary>
        public DateTime FAWENR { get; set; }
        /// <summary>通知书状态</summary>
        public EmTZSZT TONGZHISZT { get; set; }
        /// <summary>是否删除</summary>
        public EmSFSC SHIFOUSC { get; set; }
        /// <summary>导出状态</summary>
        public string DAOCHUZT { get; set; }
    }

    /// <summary>
    /// 通知书附件（DZSQ_KHD_WENJIANFJ）：没有文件，只有名称和数量
    /// </summary>
    public class WenJianFJ
    {
        /// <summary>附件编号</summary>
        public int FUJIANBH { get; set; }
        /// <summary>通知书编号</summary>
        public string TONGZHISBH { get; set; }
        /// <summary>附件名称</summary>
        public string FUJIANMC { get; set; }
        /// <summary>数量</summary>
        public int SHULIANG { get; set; }
    }

    /// <summary>
    /// 模板配置（DZSQ_KHD_MOBANPZ）
    /// </summary>
    public class MoBanPZ
    {
        /// <summary>模板编号</summary>
        public long MoBanBH { get; set; }
        /// <summary>表格代码</summary>
        public string BiaoGeDM { get; set; }
        /// <summary>表格名称</summary>
        public string BiaoGeMC { get; set; }
        /// <summary>申请类型</summary>
        public EmSQLX ShenQingLX { get; set; }
        /// <summary>文件类型</summary>
        public EmWJLX WenJianLX { get; set; }
    }

    /// <summary>
    /// 代理机构（DZSQ_KHD_DAILIJG）
    /// </summary>
    public class DelegateCompany
    {
        /// <summary>代理机构代码</summary>
        public string DAILIJGDM { get; set; }
        /// <summary>代理机构名称</summary>
        public string DAILIJGMC { get; set; }
    }

    /// <summary>
    /// 代理人（DZSQ_KHD_DAILIREN）
    /// </summary>
    public class clsDelegatePerson
    {
        /// <summary>代理人编号</summary>
        public int ID { get; set; }
        /// <summary>姓名</summary>
        public string XINGMING { get; set; }
        /// <summary>执业证号</summary>
        public string ZHIYEZH { get; set; }
        /// <summary>电话</summary>
        public string DIANHUA { get; set; }
        /// <summary>所属代理机构代码</summary>
        public string DAILIJGDM { get; set; }
    }
}
