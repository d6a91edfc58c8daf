namespace Utility
{
    /// <summary>
    /// 外部签名程序的返回：两位代码与其后的信息（00 为成功，信息即签名信封）
    /// </summary>
    public class SignFileReturnClass
    {
        public SignFileReturnClass(string code, string msg)
        {
            Code = code;
            Msg = msg;
        }

        /// <summary>
        /// 返回代码：00 成功，01、11 至 14 为已知错误，99 为异常
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// 返回信息：成功时为签名信封，否则为错误描述
        /// </summary>
        public string Msg { get; private set; }
    }
}
