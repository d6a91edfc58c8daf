// 替身 / STAND-IN: this file stands in for the DevExpress XtraBars library (BarManager, bars and
// bar items), which cannot be had here. It draws the bars on plain WinForms: each Bar is a
// ToolStrip docked in the top BarDockControl of the manager's Form, each link a ToolStrip item,
// and a PopupMenu a ContextMenuStrip. Only the members that the Utility controls call are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>点击事件参数：被点击的项</summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }

    /// <summary>
    /// Only Top exists in this stub, and Bar.DockStyle is never read: every bar becomes a strip
    /// docked at the top, whereas XtraBars can also dock bars at the bottom, left or right, or let
    /// them float.
    /// </summary>
    public enum BarDockStyle { Top }
    /// <summary>Standard 是未设置时的值</summary>
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarButtonStyle { Default, DropDown }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing }
    public enum BarLinkUserDefines { Width }

    /// <summary>
    /// 工具栏管理器：EndInit 时把各工具栏放进 Form 顶部的停靠控件
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private readonly BarsCollection bars = new BarsCollection();
        private readonly DockControlsCollection dockControls = new DockControlsCollection();
        private readonly BarItemsCollection items;
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();

        public BarManager() { items = new BarItemsCollection(this); }
        public BarManager(IContainer container) : this() { container.Add(this); }

        public BarsCollection Bars { get { return bars; } }
        public DockControlsCollection DockControls { get { return dockControls; } }
        public BarItemsCollection Items { get { return items; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public Control Form { get; set; }
        public object Images { get; set; }
        public int MaxItemId { get; set; }

        /// <summary>
        /// Empty in this stub, unlike XtraBars, where it suspends bar updates until EndInit; here
        /// nothing is built until EndInit, so Form, DockControls and every bar's LinksPersistInfo
        /// must be filled before that call.
        /// </summary>
        public void BeginInit() { }

        /// <summary>按 DockRow、DockCol 的顺序建立工具栏</summary>
        public void EndInit()
        {
            if (Form == null) return;
            BarDockControl top = dockControls.Count > 0 ? dockControls[0] : null;
            Control host = top != null ? (Control)top : Form;
            List<Bar> ordered = new List<Bar>(bars);
            ordered.Sort((a, b) => a.DockRow != b.DockRow ? b.DockRow.CompareTo(a.DockRow) : b.DockCol.CompareTo(a.DockCol));
            int height = 0;
            foreach (Bar bar in ordered)
            {
                ToolStrip strip = bar.Build(this);
                host.Controls.Add(strip);
                height += strip.PreferredSize.Height;
            }
            if (top != null) top.Height = height;
        }

        /// <summary>工具栏的右键菜单：各工具栏（可勾选显示）、添加或删除按钮、自定义</summary>
        internal void FillBarMenu(ContextMenuStrip menu, Bar bar)
        {
            BarLocalizer loc = BarLocalizer.Active;
            menu.Items.Clear();
            foreach (Bar b in bars)
            {
                Bar target = b;
                ToolStripMenuItem mi = new ToolStripMenuItem(b.Text) { Checked = b.Visible, CheckOnClick = true };
                mi.Click += (s, e) => target.Visible = !target.Visible;
                menu.Items.Add(mi);
            }
            menu.Items.Add(new ToolStripSeparator());
            if (bar.OptionsBar.AllowQuickCustomization)
            {
                ToolStripMenuItem add = new ToolStripMenuItem(loc.GetLocalizedString(BarString.AddOrRemoveButtons));
                foreach (BarItemLink link in bar.Links)
                {
                    BarItemLink l = link;
                    ToolStripMenuItem mi = new ToolStripMenuItem(link.Item.Caption) { Checked = link.View.Visible, CheckOnClick = true };
                    mi.Click += (s, e) => l.View.Visible = mi.Checked;
                    add.DropDownItems.Add(mi);
                }
                menu.Items.Add(add);
            }
            ToolStripMenuItem customize = new ToolStripMenuItem(loc.GetLocalizedString(BarString.Customize));
            customize.Click += (s, e) => ShowCustomization();
            menu.Items.Add(customize);
        }

        /// <summary>自定义对话框：内容由当前的 BarLocalizer 提供</summary>
        public Form ShowCustomization()
        {
            Form dialog = new Form
            {
                Text = BarLocalizer.Active.GetLocalizedString(BarString.CustomizeDialogCaption),
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ClientSize = new Size(380, 330),
                StartPosition = FormStartPosition.CenterParent
            };
            Customization.CustomizationControl control = BarLocalizer.Active.NewCustomizationControl();
            control.Init(this);
            control.Dock = DockStyle.Fill;
            dialog.Controls.Add(control);
            dialog.Show();
            return dialog;
        }
    }

    public class BarsCollection : List<Bar> { }

    public class DockControlsCollection : List<BarDockControl>
    {
        /// <summary>依次为上、下、左、右的停靠控件</summary>
        public new void Add(BarDockControl control)
        {
            DockStyle[] docks = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            // Dock here follows the order of adding: the first control becomes Top, the second
            // Bottom, then Left and Right, overwriting any Dock set before; in XtraBars each dock
            // control keeps the Dock it was given.
            control.Dock = docks[Count % 4];
            base.Add(control);
        }
    }

    public class BarItemsCollection : List<BarItem>
    {
        private readonly BarManager manager;
        internal BarItemsCollection(BarManager manager) { this.manager = manager; }

        public new void Add(BarItem item) { item.Manager = manager; base.Add(item); }
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
    }

    /// <summary>停靠区：放置工具栏的面板</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl() { Height = 0; Width = 0; }
    }

    /// <summary>工具栏选项</summary>
    public class BarOptions
    {
        public BarOptions() { AllowQuickCustomization = true; }
        public bool AllowQuickCustomization { get; set; }
        /// <summary>
        /// UseWholeRow and AllowRename are stored but never read here: every strip is built with
        /// Stretch on, while in XtraBars only a bar with UseWholeRow fills its whole row.
        /// </summary>
        public bool UseWholeRow { get; set; }
        public bool AllowRename { get; set; }
    }

    /// <summary>一个链接的设计时信息</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; Visible = true; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width)
            : this(item, beginGroup)
        {
            Visible = visible;
            // Caption and mostRecentlyUsed are dropped, and a width applies only when userDefine
            // equals Width; in XtraBars userDefine is a set of flags naming which of the given
            // values, the caption among them, override the item's own.
            if (userDefine == BarLinkUserDefines.Width) Width = width;
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
        public bool Visible { get; private set; }
        public int Width { get; private set; }
    }

    public class LinksInfo : List<LinkPersistInfo> { }

    /// <summary>
    /// 工具栏
    /// </summary>
    public class Bar
    {
        private readonly LinksInfo linksPersistInfo = new LinksInfo();
        private readonly BarOptions optionsBar = new BarOptions();
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        private ToolStrip strip;
        private bool visible = true;

        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public LinksInfo LinksPersistInfo { get { return linksPersistInfo; } }
        public BarOptions OptionsBar { get { return optionsBar; } }
        public string Text { get; set; }
        public int Offset { get; set; }
        public List<BarItemLink> Links { get { return links; } }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (strip != null) strip.Visible = value; }
        }

        internal ToolStrip Build(BarManager manager)
        {
            strip = new ToolStrip { Dock = System.Windows.Forms.DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Text = Text, Visible = visible, Stretch = true };
            strip.Padding = new Padding(Offset, 0, 0, 0);
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Opening += (s, e) => { manager.FillBarMenu(menu, this); e.Cancel = false; };
            strip.ContextMenuStrip = menu;
            foreach (LinkPersistInfo info in linksPersistInfo)
            {
                BarItemLink link = info.Item.AddLink(strip, false, info.Width);
                link.BeginGroup = info.BeginGroup;
                if (!info.Visible) link.View.Visible = false;
                links.Add(link);
            }
            return strip;
        }
    }

    /// <summary>
    /// 项的一个链接：它在工具栏或菜单中的 ToolStripItem
    /// </summary>
    public class BarItemLink
    {
        private bool beginGroup;
        private ToolStripSeparator separator;

        internal BarItemLink(BarItem item, ToolStrip owner, bool inMenu, int width)
        {
            Item = item;
            Owner = owner;
            InMenu = inMenu;
            Width = width;
        }

        public BarItem Item { get; private set; }
        internal ToolStrip Owner { get; private set; }
        internal bool InMenu { get; private set; }
        internal int Width { get; private set; }
        public ToolStripItem View { get; internal set; }

        public bool BeginGroup
        {
            get { return beginGroup; }
            set
            {
                beginGroup = value;
                if (value && separator == null)
                {
                    separator = new ToolStripSeparator();
                    Owner.Items.Insert(Owner.Items.IndexOf(View), separator);
                }
                else if (!value && separator != null)
                {
                    Owner.Items.Remove(separator);
                    separator = null;
                }
            }
        }
    }

    public class BarItemLinkCollection : List<BarItemLink> { }

    /// <summary>
    /// 工具栏项：标题、可用、可见、提示与图像作用到它的每个链接
    /// </summary>
    public abstract class BarItem : Component
    {
        private readonly BarItemLinkCollection links = new BarItemLinkCollection();
        private string caption = "";
        private bool enabled = true;
        private string hint = "";
        private int imageIndex = -1;
        private BarItemVisibility visibility = BarItemVisibility.Always;

        public BarManager Manager { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkCollection Links { get { return links; } }
        public event ItemClickEventHandler ItemClick;

        public string Caption { get { return caption; } set { caption = value ?? ""; Refresh(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Refresh(); } }
        public string Hint { get { return hint; } set { hint = value ?? ""; Refresh(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Refresh(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Refresh(); } }

        /// <summary>触发 ItemClick（发送者是这个项）</summary>
        public void PerformClick()
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
        }

        internal BarItemLink AddLink(ToolStrip owner, bool inMenu, int width)
        {
            BarItemLink link = new BarItemLink(this, owner, inMenu, width);
            link.View = CreateView(link);
            owner.Items.Add(link.View);
            links.Add(link);
            Apply(link);
            return link;
        }

        protected abstract ToolStripItem CreateView(BarItemLink link);

        /// <summary>重建各链接的 ToolStripItem（例如按钮样式改变后）</summary>
        protected void Rebuild()
        {
            foreach (BarItemLink link in links)
            {
                int index = link.Owner.Items.IndexOf(link.View);
                link.Owner.Items.Remove(link.View);
                link.View = CreateView(link);
                link.Owner.Items.Insert(index, link.View);
                Apply(link);
            }
        }

        protected void Refresh()
        {
            foreach (BarItemLink link in links) Apply(link);
        }

        protected virtual void Apply(BarItemLink link)
        {
            ToolStripItem view = link.View;
            view.Text = caption;
            view.Enabled = enabled;
            view.ToolTipText = hint;
            view.Visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
            // Only an ImageList gives images in this stub, so any other Images object leaves every
            // view without an image, while XtraBars also takes its own image collections.
            ImageList images = Manager != null ? Manager.Images as ImageList : null;
            if (images != null && imageIndex >= 0 && imageIndex < images.Images.Count && PaintStyle != BarItemPaintStyle.Caption)
                view.Image = images.Images[imageIndex];
            view.DisplayStyle = view.Image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
        }
    }

    /// <summary>按钮；DropDown 样式时箭头打开 DropDownControl</summary>
    public class BarButtonItem : BarItem
    {
        private BarButtonStyle buttonStyle = BarButtonStyle.Default;

        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            if (manager != null) manager.Items.Add(this);
        }

        public PopupMenu DropDownControl { get; set; }

        public BarButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set { if (buttonStyle == value) return; buttonStyle = value; Rebuild(); }
        }

        protected override ToolStripItem CreateView(BarItemLink link)
        {
            if (link.InMenu)
            {
                ToolStripMenuItem mi = new ToolStripMenuItem();
                mi.Click += (s, e) => PerformClick();
                return mi;
            }
            if (buttonStyle == BarButtonStyle.DropDown)
            {
                ToolStripSplitButton split = new ToolStripSplitButton();
                split.ButtonClick += (s, e) => PerformClick();
                split.DropDownOpening += (s, e) => { if (DropDownControl != null) split.DropDown = DropDownControl.Menu; };
                if (DropDownControl != null) split.DropDown = DropDownControl.Menu;
                return split;
            }
            ToolStripButton button = new ToolStripButton();
            button.Click += (s, e) => PerformClick();
            return button;
        }
    }

    /// <summary>勾选项：点击翻转 Checked，Checked 改变时触发 CheckedChanged</summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Refresh();
                if (CheckedChanged != null) CheckedChanged(this, new ItemClickEventArgs(this));
            }
        }

        protected override ToolStripItem CreateView(BarItemLink link)
        {
            ToolStripButton button = new ToolStripButton();
            button.Click += (s, e) => { Checked = !Checked; PerformClick(); };
            return button;
        }

        protected override void Apply(BarItemLink link)
        {
            base.Apply(link);
            ((ToolStripButton)link.View).Checked = isChecked;
        }
    }

    /// <summary>编辑项：标题加上 Edit 指定的文本框或下拉框，EditValue 是其中的值</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private readonly List<Control> editors = new List<Control>();

        /// <summary>
        /// AutoFillWidth is stored but never read: the editor keeps its fixed width, whereas in
        /// XtraBars it stretches the editor over the bar's free space.
        /// </summary>
        public bool AutoFillWidth { get; set; }
        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                foreach (Control editor in editors)
                {
                    string text = value == null ? "" : value.ToString();
                    if (editor.Text != text) editor.Text = text;
                }
            }
        }

        protected override ToolStripItem CreateView(BarItemLink link)
        {
            Control editor;
            RepositoryItemComboBox combo = Edit as RepositoryItemComboBox;
            if (combo != null)
            {
                ComboBox box = new ComboBox { DropDownStyle = combo.TextEditStyle == TextEditStyles.HideTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
                Action fill = () => { box.Items.Clear(); foreach (object o in combo.Items) box.Items.Add(o); };
                fill();
                combo.Items.Changed += (s, e) => fill();
                box.SelectedIndexChanged += (s, e) => editValue = box.SelectedItem;
                editor = box;
            }
            else editor = new TextBox();
            editor.Text = editValue == null ? "" : editValue.ToString();
            editor.TextChanged += (s, e) => editValue = editor.Text;
            editors.Add(editor);
            // 标题是编辑框前面的一个标签
            ToolStripLabel label = new ToolStripLabel();
            link.Owner.Items.Add(label);
            int width = link.Width > 0 ? link.Width : Width > 0 ? Width : 100;
            return new ToolStripControlHost(editor) { AutoSize = false, Width = width, Tag = label };
        }

        protected override void Apply(BarItemLink link)
        {
            ToolStripItem label = (ToolStripItem)link.View.Tag;
            label.Text = Caption;
            // Unlike BarItem.Apply, this shows a link whose Visibility is OnlyInCustomizing and
            // ignores ImageIndex; XtraBars hides such a link outside customization.
            label.Visible = link.View.Visible = Visibility != BarItemVisibility.Never;
            label.Enabled = link.View.Enabled = Enabled;
            link.View.ToolTipText = Hint;
        }
    }

    /// <summary>弹出菜单</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public ContextMenuStrip Menu { get { return menu; } }

        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }

        public BarItemLink AddItem(BarItem item) { BarItemLink link = item.AddLink(menu, true, 0); itemLinks.Add(link); return link; }

        public void ClearLinks() { menu.Items.Clear(); itemLinks.Clear(); }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
