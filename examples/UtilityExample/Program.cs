/*
 * Builds one window that shows the four Utility list controls side by side with sample rows, plus
 * a text box, a button that opens the symbol picker for that text box and a button that pops up a
 * desktop notice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utility.Controls;

namespace UtilityExample
{
    /// <summary>
    /// Utility 示例窗口：四个控件、符号选择与桌面提示
    /// </summary>
    class Program
    {
        [STAThread]
        static void Main()
        {
            // 先设置中文的工具栏本地化，再建立控件
            DevExpress.XtraBars.Localization.BarLocalizer.Active = new BarChineseLocalizer();
            Application.EnableVisualStyles();

            // The form is 1000 by 330 pixels: the four 240-pixel-wide controls at x = 0, 250, 500
            // and 750 fill the top, and the text box and buttons sit in the strip below y = 290.
            Form form = new Form { Text = "Utility 示例", ClientSize = new Size(1000, 330) };
            NoticeList notices = new NoticeList { Location = new Point(0, 0), Size = new Size(240, 290) };
            notices.ListSQH = new string[] { "201210000001.0", "201220000002.X" };
            notices.Lists.Items.Add(new ListViewItem(new string[] { "201210000001.0", "补正通知书", "2012-05-01" }));
            SQXXList applications = new SQXXList { Location = new Point(250, 0), Size = new Size(240, 290) };
            applications.tree.Nodes.Add("一种新型装置");
            dockcontrol files = new dockcontrol { Location = new Point(500, 0), Size = new Size(240, 290), AddFileMenu = true };
            files.MenuList = new string[] { "权利要求书", "说明书" };
            files.Lists.Items.Add(new ListViewItem(new string[] { "权利要求书", "1" }));
            patchcontrol patches = new patchcontrol { Location = new Point(750, 0), Size = new Size(240, 290) };
            // The handler only shows the file name.
            files.DeleteClick += (s, e) => MessageBox.Show("删除: " + e.Filename);

            TextBox text = new TextBox { Location = new Point(10, 298), Width = 300 };
            Button symbols = new Button { Text = "特殊符号...", Location = new Point(320, 296), Width = 100 };
            // Each click makes a new symbol dialog, tied to the text box and shown modally over
            // the form.
            symbols.Click += (s, e) => new Utility.Forms.frmSymbols(text).ShowDialog(form);
            Button notify = new Button { Text = "桌面提示", Location = new Point(430, 296), Width = 100 };
            // One notifier serves every click.
            Utility.TaskNotifier notifier = new Utility.TaskNotifier();
            notify.Click += (s, e) => notifier.Show("新通知书", "收到一份补正通知书");

            form.Controls.AddRange(new Control[] { notices, applications, files, patches, text, symbols, notify });
            Application.Run(form);
        }
    }
}
