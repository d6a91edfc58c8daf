namespace BLL
{
    /// <summary>
    /// 待删除项的类型（以整数写入 Deleted.xml）
    /// </summary>
    public enum EmDeleteType
    {
        /// <summary>不操作</summary>
        None = 0,
        /// <summary>文件</summary>
        File = 1,
        /// <summary>文件夹</summary>
        Folder = 2
    }

    /// <summary>
    /// 费用类型，值即 PreCompute 文件中费用项的 ID
    /// </summary>
    public enum EmCostType
    {
        /// <summary>申请费用</summary>
        RequestAndKeep = 0,
        /// <summary>公布印刷费</summary>
        Publish = 1,
        /// <summary>附加费（说明书页数超过 30）</summary>
        Addition1 = 2,
        /// <summary>附加费（说明书页数超过 300）</summary>
        Addition2 = 3,
        /// <summary>附加费（权利要求项数超过 10）</summary>
        Addition3 = 4,
        /// <summary>优先权要求费</summary>
        Priority = 5,
        /// <summary>实质审查费</summary>
        Examine = 6
    }

    /// <summary>
    /// 检查结果的类型
    /// </summary>
    public enum ReturnCheckType
    {
        /// <summary>错误</summary>
        Error = 0,
        /// <summary>警告</summary>
        Warning = 1,
        /// <summary>提示</summary>
        Info = 2
    }
}
