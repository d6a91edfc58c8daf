// 替身 / STAND-IN: this file stands in for the DevExpress XtraBars localization (BarLocalizer,
// BarString) and the bars' customization control, on plain WinForms. The active localizer gives
// the captions of each bar's right-click menu and the control of the customize dialog. Only the
// members that the Utility controls use are here.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Localization;

namespace DevExpress.XtraBars.Localization
{
    public enum BarString
    {
        AddOrRemoveButtons, Customize, CustomizeDialogCaption, ResetToolbarConfirmation, ResetToolbarConfirmationCaption,
        ResetToolbarMenuItem, SubItemMenuCaptions, SystemDefaultString, UseDefault, UseFade, UseSlide, UseUnfold, UseRandom,
        NewBarName, RenameBarMenuItem, BarBaseName
    }

    /// <summary>
    /// 工具栏的本地化：默认是英文，Active 换成子类后工具栏菜单与自定义对话框使用它
    /// </summary>
    public class BarLocalizer
    {
        private static BarLocalizer active = new BarLocalizer();

        public static BarLocalizer Active
        {
            get { return active; }
            set { active = value ?? new BarLocalizer(); }
        }

        public virtual string GetLocalizedString(BarString id)
        {
            switch (id)
            {
                case BarString.AddOrRemoveButtons: return "&Add or Remove Buttons";
                case BarString.Customize: return "&Customize...";
                case BarString.CustomizeDialogCaption: return "Customization";
                case BarString.ResetToolbarConfirmation: return "Are you sure you want to reset the changes made to the '{0}' toolbar?";
                case BarString.ResetToolbarConfirmationCaption: return "Customize";
                case BarString.ResetToolbarMenuItem: return "&Reset Toolbar";
                case BarString.SubItemMenuCaptions: return "&Reset$&Delete$!&Name:$!Defa&ult style$&Text Only (Always)$Text &Only (in Menus)$Image &and Text$!Begin a &Group$&Visible";
                case BarString.SystemDefaultString: return "(System default)";
                case BarString.UseDefault: return "None";
                case BarString.UseFade: return "Fade";
                case BarString.UseSlide: return "Slide";
                case BarString.UseUnfold: return "Unfold";
                case BarString.UseRandom: return "Random";
                case BarString.NewBarName: return "New Toolbar";
                case BarString.RenameBarMenuItem: return "Rename Toolbar";
                case BarString.BarBaseName: return "Custom {0}";
                default: return id.ToString();
            }
        }

        protected virtual Customization.CustomizationControl CreateCustomizationControl()
        {
            return new Customization.CustomizationControl();
        }

        internal Customization.CustomizationControl NewCustomizationControl() { return CreateCustomizationControl(); }
    }
}

namespace DevExpress.XtraBars.Customization
{
    /// <summary>
    /// 自定义对话框的内容：工具栏、命令、选项三页
    /// </summary>
    public class CustomizationControl : UserControl
    {
        protected XtraTabControl tabControl = new XtraTabControl();
        protected XtraTabPage tpToolbars = new XtraTabPage { Text = "&Toolbars" };
        protected XtraTabPage tpCommands = new XtraTabPage { Text = "&Commands" };
        protected XtraTabPage tpOptions = new XtraTabPage { Text = "&Options" };
        protected PanelControl pnlNBDlg = new PanelControl { Visible = false };
        protected CheckedListBoxControl toolBarsList = new CheckedListBoxControl();
        protected ListBoxControl lbCategories = new ListBoxControl();
        protected ListBoxControl lbCommands = new ListBoxControl();
        protected CheckEdit cbOptionsShowFullMenus = new CheckEdit { Text = "Always show full me&nus" };
        protected CheckEdit cbOptions_showFullMenusAfterDelay = new CheckEdit { Text = "Show full menus after a short &delay" };
        protected CheckEdit cbOptions_showTips = new CheckEdit { Text = "Show Screen&Tips on toolbars" };
        protected CheckEdit cbOptions_ShowShortcutInTips = new CheckEdit { Text = "Show s&hortcut keys in ScreenTips" };
        protected CheckEdit cbOptions_largeIcons = new CheckEdit { Text = "&Large icons" };
        protected TextEdit tbNBDlgName = new TextEdit();
        protected ComboBoxEdit cbOptions_MenuAnimation = new ComboBoxEdit { DropDownStyle = ComboBoxStyle.DropDownList };
        protected SimpleButton btClose = new SimpleButton { Text = "Close" };
        protected SimpleButton btNewBar = new SimpleButton { Text = "&New..." };
        protected SimpleButton btDeleteBar = new SimpleButton { Text = "&Delete" };
        protected SimpleButton btResetBar = new SimpleButton { Text = "&Reset..." };
        protected SimpleButton btRenameBar = new SimpleButton { Text = "R&ename..." };
        protected SimpleButton btOptions_Reset = new SimpleButton { Text = "&Reset my usage data" };
        protected LabelControl lbOptions_Other = new LabelControl { Text = "Other" };
        protected LabelControl lbOptions_PCaption = new LabelControl { Text = "Personalized Menus and Toolbars" };
        protected LabelControl lbCategoriesCaption = new LabelControl { Text = "Cate&gories:" };
        protected LabelControl lbCommandsCaption = new LabelControl { Text = "Comman&ds:" };
        protected LabelControl lbToolbarCaption = new LabelControl { Text = "Toolb&ars:" };
        protected LabelControl lbDescCaption = new LabelControl { Text = "Description" };
        protected LabelControl lbOptions_MenuAnimation = new LabelControl { Text = "&Menu animations:" };
        protected LabelControl lbDescription = new LabelControl();
        protected LabelControl lbDivider3 = new LabelControl { BorderStyle = BorderStyle.Fixed3D };
        protected LabelControl lbDivider2 = new LabelControl { BorderStyle = BorderStyle.Fixed3D };

        public CustomizationControl()
        {
            Size = new Size(370, 320);
            tabControl.SetBounds(4, 4, 362, 272);
            tabControl.TabPages.AddRange(new TabPage[] { tpToolbars, tpCommands, tpOptions });
            btClose.SetBounds(286, 284, 80, 24);
            // Only Close has a handler in this stub: the New, Rename, Delete and Reset buttons,
            // the option boxes and the toolbar checks change nothing, whereas in XtraBars they act
            // on the manager's bars and options.
            btClose.Click += (s, e) => { Form f = FindForm(); if (f != null) f.Close(); };
            Place(tpToolbars, lbToolbarCaption, 8, 8, 200, 16);
            Place(tpToolbars, toolBarsList, 8, 28, 220, 200);
            Place(tpToolbars, btNewBar, 240, 28, 100, 24);
            Place(tpToolbars, btRenameBar, 240, 58, 100, 24);
            Place(tpToolbars, btDeleteBar, 240, 88, 100, 24);
            Place(tpToolbars, btResetBar, 240, 118, 100, 24);
            Place(tpToolbars, pnlNBDlg, 8, 28, 220, 30);
            pnlNBDlg.Controls.Add(tbNBDlgName);
            Place(tpCommands, lbCategoriesCaption, 8, 8, 120, 16);
            Place(tpCommands, lbCategories, 8, 28, 120, 140);
            Place(tpCommands, lbCommandsCaption, 136, 8, 200, 16);
            Place(tpCommands, lbCommands, 136, 28, 208, 140);
            Place(tpCommands, lbDescCaption, 8, 176, 72, 18);
            Place(tpCommands, lbDescription, 8, 196, 328, 40);
            Place(tpOptions, lbOptions_PCaption, 8, 8, 124, 16);
            Place(tpOptions, lbDivider2, 134, 16, 210, 2);
            Place(tpOptions, cbOptionsShowFullMenus, 16, 28, 320, 20);
            Place(tpOptions, cbOptions_showFullMenusAfterDelay, 32, 50, 300, 20);
            Place(tpOptions, btOptions_Reset, 16, 76, 190, 24);
            Place(tpOptions, lbOptions_Other, 8, 165, 34, 16);
            Place(tpOptions, lbDivider3, 44, 173, 300, 2);
            Place(tpOptions, cbOptions_largeIcons, 16, 110, 320, 20);
            Place(tpOptions, cbOptions_showTips, 16, 132, 320, 20);
            Place(tpOptions, cbOptions_ShowShortcutInTips, 32, 150, 300, 20);
            Place(tpOptions, lbOptions_MenuAnimation, 16, 214, 108, 16);
            Place(tpOptions, cbOptions_MenuAnimation, 123, 214, 120, 20);
            Controls.Add(tabControl);
            Controls.Add(btClose);
        }

        private static void Place(Control parent, Control c, int x, int y, int w, int h)
        {
            c.SetBounds(x, y, w, h);
            parent.Controls.Add(c);
        }

        /// <summary>列出管理器的工具栏与命令，以及菜单动画的本地化选项</summary>
        internal void Init(BarManager manager)
        {
            BarLocalizer loc = BarLocalizer.Active;
            foreach (Bar bar in manager.Bars) toolBarsList.Items.Add(bar.Text, bar.Visible);
            foreach (BarItem item in manager.Items) lbCommands.Items.Add(item.Caption);
            // Categories get one fixed entry, the SystemDefaultString text, and every item of the
            // manager is listed as a command; XtraBars fills the categories from the manager's
            // categories and lists the commands of the one selected.
            lbCategories.Items.Add(loc.GetLocalizedString(BarString.SystemDefaultString));
            cbOptions_MenuAnimation.Items.AddRange(new object[] {
                loc.GetLocalizedString(BarString.SystemDefaultString), loc.GetLocalizedString(BarString.UseDefault),
                loc.GetLocalizedString(BarString.UseFade), loc.GetLocalizedString(BarString.UseSlide),
                loc.GetLocalizedString(BarString.UseUnfold), loc.GetLocalizedString(BarString.UseRandom) });
            cbOptions_MenuAnimation.SelectedIndex = 0;
        }
    }
}
