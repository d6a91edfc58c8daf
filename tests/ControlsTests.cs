/*
 * UI tests for the Utility controls and forms. Each control is put on a new form, shown and given
 * a DoEvents pass, then driven by clicking its toolbar items found by their caption text. Forms
 * opened in a test are collected and disposed in Dispose, which xUnit calls after each test.
 * Private or protected members (the bar manager field, OnKeyPress) are reached through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Localization;
using Utility.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 001 Utility 的控件与窗体（Xvfb 下，通过控件的公开成员和工具栏项的点击）
    /// </summary>
    public class ControlsTests : IDisposable
    {
        private readonly List<Form> forms = new List<Form>();

        public void Dispose()
        {
            foreach (Form f in forms) f.Dispose();
        }

        /// <summary>
        /// Walks the control tree depth-first and yields every ToolStrip, including ones nested
        /// inside other containers.
        /// </summary>
        private static IEnumerable<ToolStrip> Strips(Control root)
        {
            foreach (Control c in root.Controls)
            {
                if (c is ToolStrip) yield return (ToolStrip)c;
                foreach (ToolStrip s in Strips(c)) yield return s;
            }
        }

        /// <summary>工具栏上文字为 text 的项</summary>
        private static ToolStripItem Item(Control root, string text)
        {
            // First throws when no item has the text. The match is on the current caption, so an
            // item whose caption flips after a click must be kept by reference.
            return Strips(root).SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Text == text);
        }

        /// <summary>
        /// Showing the form and running DoEvents creates the handles and lays out the toolbars
        /// before anything is clicked.
        /// </summary>
        private T Shown<T>(T control) where T : Control
        {
            Form form = new Form();
            forms.Add(form);
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return control;
        }

        [Fact]
        public void NoticeListTogglesRaiseTheirEventsAndTheCaptionFlips()
        {
            NoticeList list = Shown(new NoticeList());
            List<string> raised = new List<string>();
            list.SFDFChanged += (s, e) => raised.Add("SFDF");
            list.PTSQChanged += (s, e) => raised.Add("PTSQ");
            list.SearchTZSClick += (s, e) => raised.Add("Search");

            // Kept by reference because clicking flips its caption to "已答复".
            ToolStripItem sfdf = Item(list, "未答复");
            sfdf.PerformClick();
            Item(list, "普通申请").PerformClick();
            Item(list, "搜索").PerformClick();

            // Each click raises its own event, in click order. The toggle shows through ShowSFDF
            // becoming true and ShowPTSQ being false after the click.
            Assert.Equal(new[] { "SFDF", "PTSQ", "Search" }, raised);
            Assert.True(list.ShowSFDF);
            Assert.Equal("已答复", sfdf.Text);
            Assert.False(list.ShowPTSQ);

            // ListSQH starts null, returns what was set, and goes back to null when set to null.
            Assert.Null(list.ListSQH);
            list.ListSQH = new[] { "201210000001.0", "201220000002.X" };
            Assert.Equal(new[] { "201210000001.0", "201220000002.X" }, list.ListSQH);
            list.ListSQH = null;
            Assert.Null(list.ListSQH);
        }

        [Fact]
        public void DockcontrolBuildsItsMenuAndDeletesTheSelectedRow()
        {
            dockcontrol dock = Shown(new dockcontrol { AddFileMenu = true });
            dock.MenuList = new[] { "权利要求书", "说明书" };
            // 每次重绘都重建下拉菜单：工具栏管理器的项不随之增加
            DevExpress.XtraBars.BarManager manager = (DevExpress.XtraBars.BarManager)typeof(dockcontrol).GetField("bmMainBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dock);
            int items = manager.Items.Count;
            dock.Refresh();
            Assert.Equal(items, manager.Items.Count);
            ToolStripSplitButton add = (ToolStripSplitButton)Item(dock, "增加");
            // The menu holds the MenuList entries, a separator (shown here as ""), and "文件..."
            // added because AddFileMenu is true.
            Assert.Equal(new[] { "权利要求书", "说明书", "", "文件..." }, add.DropDown.Items.Cast<ToolStripItem>().Select(i => i is ToolStripSeparator ? "" : i.Text).ToArray());
            string menu = null;
            dock.XtraBarsItemClick += (s, e) => menu = e.Item.Caption;
            // Clicking the second entry raises XtraBarsItemClick with that entry's caption.
            add.DropDown.Items[1].PerformClick();
            Assert.Equal("说明书", menu);

            List<string> deleted = new List<string>();
            dock.DeleteClick += (s, e) => deleted.Add(e.Filename);
            dock.Lists.Items.Add("权利要求书");
            dock.Lists.Items.Add("说明书");
            Item(dock, "删除").PerformClick();
            // With no row selected, delete raises nothing; after row 1 is selected it raises once,
            // with that row's text.
            Assert.Empty(deleted);
            dock.Lists.Items[1].Selected = true;
            Item(dock, "删除").PerformClick();
            Assert.Equal(new[] { "说明书" }, deleted);
        }

        [Fact]
        public void PatchcontrolEditAndDeleteCarryTheSelectedFile()
        {
            patchcontrol patch = Shown(new patchcontrol());
            List<string> events = new List<string>();
            patch.EditClick += (s, e) => events.Add("edit " + e.Filename);
            patch.DeleteClick += (s, e) => events.Add("delete " + e.Filename);
            patch.Lists.Items.Add("补正书");
            // The first edit click has no selection and raises nothing, so only two events are
            // expected.
            Item(patch, "修改").PerformClick();
            patch.Lists.Items[0].Selected = true;
            Item(patch, "修改").PerformClick();
            Item(patch, "删除").PerformClick();
            Assert.Equal(new[] { "edit 补正书", "delete 补正书" }, events);
        }

        [Fact]
        public void SQXXListValuesAndSearch()
        {
            SQXXList list = Shown(new SQXXList());
            int searches = 0;
            list.SearchClick += (s, e) => searches++;
            list.FMMC = "一种装置";
            list.SQH = "201210000001.0";
            Item(list, "搜索").PerformClick();
            Assert.Equal(1, searches);
            // Clearing empties both fields to "".
            Item(list, "清空").PerformClick();
            Assert.Equal("", list.FMMC);
            Assert.Equal("", list.SQH);
        }

        [Fact]
        public void SymbolsInsertTheCurrentCellOnEnterAndNothingForABlankCell()
        {
            TextBox text = new TextBox();
            Utility.Forms.frmSymbols form = new Utility.Forms.frmSymbols(text);
            forms.Add(form);
            form.Show();
            Application.DoEvents();
            AxMSFlexGridLib.AxMSFlexGrid grid = form.Controls.OfType<AxMSFlexGridLib.AxMSFlexGrid>().Single();
            // OnKeyPress is protected, so Enter is delivered by invoking it through reflection.
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);

            grid.Row = 0;
            grid.Col = 1;
            // Enter on row 0, column 1 inserts that cell's symbol into the text box.
            keyPress.Invoke(grid, new object[] { new KeyPressEventArgs('\r') });
            Assert.Equal("㈠", text.Text);

            // After switching the combo box to its fourth entry, column 4 is a blank cell, and
            // Enter leaves the text unchanged.
            form.Controls.OfType<ComboBox>().Single().SelectedIndex = 3;
            grid.Col = 4;
            keyPress.Invoke(grid, new object[] { new KeyPressEventArgs('\r') });
            Assert.Equal("㈠", text.Text);
            form.Close();
        }

        [Fact]
        public void ChineseLocalizerCaptionsReachTheBarMenuAndDialog()
        {
            // The localizer is global; resetting it in finally keeps the Chinese captions from
            // reaching other tests.
            BarLocalizer.Active = new BarChineseLocalizer();
            try
            {
                dockcontrol dock = Shown(new dockcontrol());
                ToolStrip strip = Strips(dock).First();
                // The context menu is shown so that its items exist before their captions are
                // read.
                strip.ContextMenuStrip.Show(strip, 0, 0);
                string[] captions = strip.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                strip.ContextMenuStrip.Close();
                Assert.Contains("添加或删除按钮(&B)", captions);
                Assert.Contains("自定义(&C)...", captions);

                Form dialog = null;
                // The last item opens the customize dialog, which is found by its title among the
                // open forms.
                strip.ContextMenuStrip.Items.Cast<ToolStripItem>().Last().PerformClick();
                foreach (Form f in Application.OpenForms) if (f.Text == "自定义") dialog = f;
                Assert.NotNull(dialog);
                TabControl tabs = dialog.Controls[0].Controls.OfType<TabControl>().Single();
                Assert.Equal(new[] { "工具栏(&B)", "命令(&C)", "选项(&O)" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                dialog.Close();
            }
            finally
            {
                BarLocalizer.Active = null;
            }
        }
    }
}
