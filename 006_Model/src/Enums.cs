namespace Model
{
    /// <summary>
    /// 申请类型。同一类申请的几种叫法取同一个值：发明/InvPatent 即 FMSQ，实用新型/NewModelPatent 即 XXSQ，
    /// 外观设计/AppearDesignPatent 即 WGSQ，美国来华发明、美国来华实用新型、ZhihuishqJinru、ZhihuishqChujing（进入国家阶段声明 150101/150102）即 PFSQ、PXSQ
    /// </summary>
    public enum EmSQLX
    {
        /// <summary>普通申请发明</summary>
        FMSQ = 1,
        /// <summary>普通申请新型</summary>
        XXSQ = 2,
        /// <summary>普通申请外观</summary>
        WGSQ = 3,
        /// <summary>PCT申请发明</summary>
        PFSQ = 4,
        /// <summary>PCT申请新型</summary>
        PXSQ = 5,
        /// <summary>复审</summary>
        FSSQ = 6,
        /// <summary>无效</summary>
        WXSQ = 7,
        发明 = FMSQ,
        实用新型 = XXSQ,
        外观设计 = WGSQ,
        美国来华发明 = PFSQ,
        美国来华实用新型 = PXSQ,
        InvPatent = FMSQ,
        NewModelPatent = XXSQ,
        AppearDesignPatent = WGSQ,
        /// <summary>PCT申请发明（进入国家阶段声明 150101）</summary>
        ZhihuishqJinru = PFSQ,
        /// <summary>PCT申请新型（进入国家阶段声明 150102）</summary>
        ZhihuishqChujing = PXSQ,
        /// <summary>国际申请进入</summary>
        GuojisqJinru = 10,
        /// <summary>国际申请出境</summary>
        GuojisqChujing = 11,
        /// <summary>专利分案</summary>
        ZLFJ = 12,
        /// <summary>专利国际申请进入</summary>
        ZLGJSR = 13
    }

    /// <summary>申请大类</summary>
    public enum EmWSQLX
    {
        /// <summary>普通申请</summary>
        PTSQ = 1,
        /// <summary>PCT申请</summary>
        PCTSQ = 2,
        /// <summary>复审无效</summary>
        FSWX = 3
    }

    /// <summary>提醒模式</summary>
    public enum EmTXMS
    {
        NewCase = 0,
        Reply = 1,
        Active = 2,
        Intention = 3
    }

    /// <summary>文件状态</summary>
    public enum EmWJZT
    {
        /// <summary>编辑中</summary>
        Editing = 0,
        /// <summary>已编辑</summary>
        Editied = 1,
        /// <summary>未提交</summary>
        WeiTiJiao = 2
    }

    /// <summary>通知书状态</summary>
    public enum EmTZSZT
    {
        /// <summary>未查看</summary>
        WCK = 0,
        /// <summary>已查看</summary>
        YCK = 1,
        /// <summary>已回复</summary>
        YHF = 2
    }

    /// <summary>案卷状态</summary>
    public enum EmAJZT
    {
        Editing = 0,
        Prepared = 1,
        Successful = 2,
        Failure = 3,
        NotAccept = 4,
        Deleted = 5,
        Received = 6
    }

    /// <summary>创建类型</summary>
    public enum EmCJLX
    {
        New = 0,
        Import = 1
    }

    /// <summary>案卷类型</summary>
    public enum EmAJLX
    {
        /// <summary>新申请</summary>
        UM1 = 1,
        /// <summary>国内专利著录项目变更</summary>
        InLandPatentChange = 2,
        /// <summary>中间文件</summary>
        ZJWJ = 3
    }

    /// <summary>是否删除（通知书先标记删除，再物理删除）</summary>
    public enum EmSFSC
    {
        /// <summary>否</summary>
        Fou = 0,
        /// <summary>是</summary>
        Shi = 1
    }

    /// <summary>模板的文件类型</summary>
    public enum EmWJLX
    {
        /// <summary>主要文件</summary>
        ZhuYaoWJ = 1,
        /// <summary>PCT文件</summary>
        PCTWJ = 2,
        /// <summary>中间文件</summary>
        ZhongJianWJ = 3
    }

    /// <summary>查询方式</summary>
    public enum EmSeniorSeekType
    {
        GeneralSeek = 0,
        SeniorSeek = 1
    }
}
