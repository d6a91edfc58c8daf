// 替身 / STAND-IN: this file stands in for the DevExpress XtraEditors library: the repository
// items that bar edit items use (combo box, text edit, button edit) and the few editors that the
// customization dialog holds, on plain WinForms controls. Only the members that the Utility
// controls call are here.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Plus, Combo }
    /// <summary>Standard 是未设置时的值</summary>
    public enum TextEditStyles { Standard, HideTextEditor }

    /// <summary>编辑框上的按钮</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; private set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) Add(b); }
    }

    /// <summary>下拉框的项；改变时触发 Changed，显示它的下拉框随之更新</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        public event EventHandler Changed;

        public void AddRange(object[] items) { foreach (object o in items) Add(o); }

        private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>编辑器的设置</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem i in items) Add(i); }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();
        public EditorButtonCollection Buttons { get { return buttons; } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();
        public ComboBoxItemCollection Items { get { return items; } }
        /// <summary>
        /// TextEditStyle is only stored here and changes nothing on screen, whereas in DevExpress
        /// HideTextEditor hides the text area so only the buttons show.
        /// </summary>
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    /// <summary>勾选框的设置：Caption 就是勾选框的文字</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly Control owner;
        internal RepositoryItemCheckEdit(Control owner) { this.owner = owner; }
        public string Caption { get { return owner.Text; } set { owner.Text = value; } }
    }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.XtraEditors.Repository;

    /// <summary>外观：背景色及其是否生效</summary>
    public class AppearanceObject
    {
        private readonly Control owner;
        private readonly AppearanceOptions options = new AppearanceOptions();
        internal AppearanceObject(Control owner) { this.owner = owner; }
        public Color BackColor { get { return owner.BackColor; } set { owner.BackColor = value; } }
        public AppearanceOptions Options { get { return options; } }
    }

    public class AppearanceOptions
    {
        /// <summary>
        /// UseBackColor is only stored here, and BackColor reaches the control at once whatever it
        /// says. In DevExpress, setting BackColor also turns UseBackColor on, and the color applies
        /// only while it is true.
        /// </summary>
        public bool UseBackColor { get; set; }
    }

    public class SimpleButton : Button { }
    public class LabelControl : Label { }
    public class PanelControl : Panel { }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        private readonly AppearanceObject appearance;
        public ListBoxControl() { appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get { return appearance; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit properties;
        public CheckEdit() { properties = new RepositoryItemCheckEdit(this); AutoSize = true; }
        public RepositoryItemCheckEdit Properties { get { return properties; } }
    }

    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit properties = new RepositoryItemTextEdit();
        public RepositoryItemTextEdit Properties { get { return properties; } }
    }

    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();
        /// <summary>
        /// Properties.Items is a separate list that this class never copies into the drop-down it
        /// inherits from ComboBox, whereas in DevExpress these items are the editor's list.
        /// </summary>
        public RepositoryItemComboBox Properties { get { return properties; } }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraTabPage : TabPage { }
}
