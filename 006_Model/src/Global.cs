namespace Model
{
    /// <summary>
    /// 表格代码（BIAOGEDM）常量，值就是表格代码本身
    /// </summary>
    public class Global
    {
        /// <summary>中间文件</summary>
        public const string BGDM100039 = "100039";
        /// <summary>发明专利请求书</summary>
        public const string BGDM110101 = "110101";
        /// <summary>实用新型专利请求书</summary>
        public const string BGDM120101 = "120101";
        /// <summary>外观设计专利请求书</summary>
        public const string BGDM130101 = "130101";
        /// <summary>国际申请进入中国国家阶段声明（发明）</summary>
        public const string BGDM150101 = "150101";
        /// <summary>国际申请进入中国国家阶段声明（实用新型）</summary>
        public const string BGDM150102 = "150102";
        /// <summary>复审请求书</summary>
        public const string BGDM100901 = "100901";
        /// <summary>专利权无效宣告请求书</summary>
        public const string BGDM101001 = "101001";
    }
}
