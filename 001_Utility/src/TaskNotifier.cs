/*
 * Wraps a TaskbarNotifier popup whose bitmaps, text areas and click handlers are set once in the
 * constructor. Show stores the title, content and timings before forwarding them, because the
 * click handlers read the stored title and content. The two-argument overload reuses whichever
 * timings were last stored.
 */
using System;
using System.Drawing;
using log4net;
using System.Windows.Forms;
using Utility.Properties;

namespace Utility
{
    /// <summary>
    /// Windows桌面消息提示框
    /// </summary>
    public class TaskNotifier
    {
        public TaskNotifier()
        {
            taskbarNotifier = new TaskbarNotifier();

            //设置背景图片和关闭按钮
            taskbarNotifier.SetBackgroundBitmap(Properties.Resources.skin, Color.FromArgb(255, 0, 255));
            taskbarNotifier.SetCloseBitmap(Properties.Resources.close, Color.FromArgb(255, 0, 255), new Point(127, 8));

            // 正常显示的字符
            taskbarNotifier.TitleRectangle = new Rectangle(40, 9, 70, 25);
            taskbarNotifier.ContentRectangle = new Rectangle(8, 41, 133, 68);

            // 标题区的点击事件
            taskbarNotifier.TitleClick += new EventHandler(TitleClick);
            // 内容区的点击事件
            taskbarNotifier.ContentClick += new EventHandler(ContentClick);
            // 关闭激活区的点击事件
            taskbarNotifier.CloseClick += new EventHandler(CloseClick);

            taskbarNotifier.TitleClickable = true;
            taskbarNotifier.ReShowOnMouseOver = true;
        }

        // 内容和标题
        private string _title = "";
        private string _content = "";
        // 显示过程的三个时间量
        private int _delayShowing = 500;
        /// <summary>
        /// Defaults used by the two-argument Show until the five-argument overload replaces them;
        /// they reach TaskbarNotifier.Show unchanged.
        /// </summary>
        private int _delayStaying = 5000;
        private int _delayHiding = 500;

        private TaskbarNotifier taskbarNotifier;

        public void Show(string title, string content, int delayShowing, int delayStaying, int delayHiding)
        {
            _title = title;
            _content = content;
            _delayShowing = delayShowing;
            _delayStaying = delayStaying;
            _delayHiding = delayHiding;

            taskbarNotifier.Show(_title, _content, _delayShowing, _delayStaying, _delayHiding);
        }

        public void Show(string title, string content)
        {
            _title = title;
            _content = content;

            // On a fresh instance this passes 500, 5000 and 500; after a five-argument call it
            // passes that call's timings.
            taskbarNotifier.Show(_title, _content, _delayShowing, _delayStaying, _delayHiding);
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ea"></param>
        private void CloseClick(object obj, EventArgs ea)
        {
            taskbarNotifier.Hide();
        }

        /// <summary>
        /// 抬头点击事件
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ea"></param>
        private void TitleClick(object obj, EventArgs ea)
        {
            string clipBoardText = _title + "\n" + _content;
            // MessageBox.Show is modal, so the clipboard is written only after the user closes the
            // box. The text always contains "\n", so Clipboard.SetText never gets an empty string.
            MessageBox.Show("内容已复制到剪贴板:\r\n" + clipBoardText);
            Clipboard.SetText(clipBoardText);
        }

        /// <summary>
        /// 内区点击事件
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ea"></param>
        private void ContentClick(object obj, EventArgs ea)
        {
            // Shows the content stored by the most recent Show call.
            MessageBox.Show(_content);
        }
    }
}
