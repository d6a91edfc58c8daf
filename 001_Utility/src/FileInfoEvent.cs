using System;

namespace Utility
{
    /// <summary>
    /// 文件列表控件的事件参数：所选行的文件名
    /// </summary>
    public class FileInfoEvent : EventArgs
    {
        /// <summary>
        /// 文件名（所选行的文字）
        /// </summary>
        public string Filename { get; set; }
    }
}
