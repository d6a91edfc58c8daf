/*
 * Subclass of the DevExpress bar customization control whose setup gives the inherited dialog's
 * tabs, buttons, labels and check boxes Chinese captions and adjusts a few sizes and positions; it
 * adds no behaviour.
 */
using DevExpress.XtraBars.Customization;

namespace Utility.Controls
{
    public class LocalizaitonManagerChinese : CustomizationControl
    {
        private System.ComponentModel.IContainer components = null;

        public LocalizaitonManagerChinese()
        {
            // The controls set up here are inherited, so this relies on the base constructor,
            // which C# runs first, having created them.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tpOptions.SuspendLayout();
            this.tpCommands.SuspendLayout();
            this.tpToolbars.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptionsShowFullMenus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptions_showFullMenusAfterDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptions_showTips.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptions_ShowShortcutInTips.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbNBDlgName.Properties)).BeginInit();
            this.pnlNBDlg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptions_largeIcons.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptions_MenuAnimation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btClose
            // 
            this.btClose.Text = "关闭(&X)";
            // 
            // tpOptions
            // 
            this.tpOptions.Size = new System.Drawing.Size(354, 245);
            this.tpOptions.Text = "选项(&O)";
            // 
            // tpCommands
            // 
            this.tpCommands.Size = new System.Drawing.Size(354, 245);
            this.tpCommands.Text = "命令(&C)";
            // 
            // tpToolbars
            // 
            this.tpToolbars.Size = new System.Drawing.Size(354, 245);
            this.tpToolbars.Text = "工具栏(&B)";
            // 
            // btNewBar
            // 
            this.btNewBar.Text = "新建(&N)...";
            // 
            // btDeleteBar
            // 
            this.btDeleteBar.Text = "删除(&D)";
            // 
            // lbDescription
            // 
            this.lbDescription.Size = new System.Drawing.Size(328, 58);
            // 
            // lbCommands
            // 
            this.lbCommands.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.lbCommands.Appearance.Options.UseBackColor = true;
            // 
            // cbOptionsShowFullMenus
            // 
            this.cbOptionsShowFullMenus.Properties.Caption = "始终显示整个菜单(&N)";
            // 
            // cbOptions_showFullMenusAfterDelay
            // 
            this.cbOptions_showFullMenusAfterDelay.Properties.Caption = "鼠标指针短暂停留后显示完整菜单(&U)";
            // 
            // btOptions_Reset
            // 
            this.btOptions_Reset.Size = new System.Drawing.Size(190, 24);
            this.btOptions_Reset.Text = "重置菜单和工具栏惯用数据(&R)";
            // 
            // cbOptions_showTips
            // 
            this.cbOptions_showTips.Properties.Caption = "显示关于工具栏的屏幕提示(&T)";
            // 
            // cbOptions_ShowShortcutInTips
            // 
            this.cbOptions_ShowShortcutInTips.Properties.Caption = "在屏幕提示中显示快捷键(&H)";
            // 
            // lbDescCaption
            // 
            this.lbDescCaption.Size = new System.Drawing.Size(72, 18);
            this.lbDescCaption.Text = "描述";
            // 
            // lbOptions_Other
            // 
            this.lbOptions_Other.Text = "其他";
            // 
            // lbOptions_PCaption
            // 
            this.lbOptions_PCaption.Text = "个性化菜单和工具栏";
            // 
            // lbCategoriesCaption
            // 
            this.lbCategoriesCaption.Text = "类别:";
            // 
            // lbCommandsCaption
            // 
            this.lbCommandsCaption.Text = "命令:";
            // 
            // lbToolbarCaption
            // 
            this.lbToolbarCaption.Text = "工具栏(&A):";
            // 
            // lbDivider3
            // 
            this.lbDivider3.Location = new System.Drawing.Point(44, 173);
            this.lbDivider3.Size = new System.Drawing.Size(300, 2);
            // 
            // btResetBar
            // 
            this.btResetBar.Text = "重新设置(&R)...";
            // 
            // lbDivider2
            // 
            this.lbDivider2.Location = new System.Drawing.Point(134, 16);
            this.lbDivider2.Size = new System.Drawing.Size(210, 2);
            // 
            // btRenameBar
            // 
            this.btRenameBar.Text = "重命名(&E)...";
            // 
            // cbOptions_largeIcons
            // 
            this.cbOptions_largeIcons.Properties.Caption = "大图标(&L)";
            // 
            // lbOptions_MenuAnimation
            // 
            this.lbOptions_MenuAnimation.Size = new System.Drawing.Size(108, 16);
            this.lbOptions_MenuAnimation.Text = "菜单的打开方式(&M)";
            // 
            // cbOptions_MenuAnimation
            // 
            this.cbOptions_MenuAnimation.Location = new System.Drawing.Point(123, 214);
            // 
            // LocalizaitonManagerChinese
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LocalizaitonManagerChinese";
            this.tpOptions.ResumeLayout(false);
            this.tpCommands.ResumeLayout(false);
            this.tpToolbars.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolBarsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptionsShowFullMenus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptions_showFullMenusAfterDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptions_showTips.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptions_ShowShortcutInTips.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbNBDlgName.Properties)).EndInit();
            this.pnlNBDlg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbOptions_largeIcons.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptions_MenuAnimation.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
