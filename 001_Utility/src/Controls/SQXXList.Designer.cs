namespace Utility.Controls {
    partial class SQXXList {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bmMainBar = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.beiSQLX = new DevExpress.XtraBars.BarEditItem();
            this.ricbSQLX = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.beiFMMC = new DevExpress.XtraBars.BarEditItem();
            this.riteFMMC = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.beiSQH = new DevExpress.XtraBars.BarEditItem();
            this.riteSQH = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.bbiSeek = new DevExpress.XtraBars.BarButtonItem();
            this.bbiClear = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNew = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.tvFMList = new System.Windows.Forms.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.bmMainBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricbSQLX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riteFMMC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riteSQH)).BeginInit();
            this.SuspendLayout();
            // 
            // bmMainBar
            // 
            this.bmMainBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3,
            this.bar4});
            this.bmMainBar.DockControls.Add(this.barDockControlTop);
            this.bmMainBar.DockControls.Add(this.barDockControlBottom);
            this.bmMainBar.DockControls.Add(this.barDockControlLeft);
            this.bmMainBar.DockControls.Add(this.barDockControlRight);
            this.bmMainBar.Form = this;
            this.bmMainBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.beiSQLX,
            this.beiFMMC,
            this.bbiSeek,
            this.beiSQH,
            this.bbiClear,
            this.bbiNew});
            this.bmMainBar.MaxItemId = 9;
            this.bmMainBar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricbSQLX,
            this.riteFMMC,
            this.riteSQH});
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.beiSQLX)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.Text = "申请类型工具栏";
            // 
            // beiSQLX
            // 
            this.beiSQLX.Caption = "类型";
            this.beiSQLX.Edit = this.ricbSQLX;
            this.beiSQLX.Id = 1;
            this.beiSQLX.Name = "beiSQLX";
            this.beiSQLX.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.beiSQLX.Width = 130;
            // 
            // ricbSQLX
            // 
            this.ricbSQLX.AutoHeight = false;
            this.ricbSQLX.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ricbSQLX.Items.AddRange(new object[] {
            "--全部--",
            "普通申请发明",
            "普通申请新型",
            "普通申请外观",
            "PCT申请发明",
            "PCT申请新型",
            "复审",
            "无效"});
            this.ricbSQLX.Name = "ricbSQLX";
            this.ricbSQLX.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 2";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 1;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.beiFMMC)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.Text = "发明名称工具栏";
            // 
            // beiFMMC
            // 
            this.beiFMMC.Caption = "发明名称";
            this.beiFMMC.Edit = this.riteFMMC;
            this.beiFMMC.Id = 3;
            this.beiFMMC.Name = "beiFMMC";
            this.beiFMMC.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.beiFMMC.Width = 110;
            // 
            // riteFMMC
            // 
            this.riteFMMC.AutoHeight = false;
            this.riteFMMC.Name = "riteFMMC";
            // 
            // bar3
            // 
            this.bar3.BarName = "Custom 3";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 2;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.beiSQH)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.Text = "申请号工具栏";
            // 
            // beiSQH
            // 
            this.beiSQH.Caption = "申请号";
            this.beiSQH.Edit = this.riteSQH;
            this.beiSQH.Id = 6;
            this.beiSQH.Name = "beiSQH";
            this.beiSQH.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.beiSQH.Width = 120;
            // 
            // riteSQH
            // 
            this.riteSQH.AutoHeight = false;
            this.riteSQH.Name = "riteSQH";
            // 
            // bar4
            // 
            this.bar4.BarName = "Custom 4";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 3;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSeek),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiClear),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNew)});
            this.bar4.OptionsBar.AllowQuickCustomization = false;
            this.bar4.Text = "按钮列表工具栏";
            // 
            // bbiSeek
            // 
            this.bbiSeek.Caption = "搜索";
            this.bbiSeek.Id = 5;
            this.bbiSeek.Name = "bbiSeek";
            this.bbiSeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSeek_ItemClick);
            // 
            // bbiClear
            // 
            this.bbiClear.Caption = "清空";
            this.bbiClear.Id = 7;
            this.bbiClear.Name = "bbiClear";
            this.bbiClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiClear_ItemClick);
            // 
            // bbiNew
            // 
            this.bbiNew.Caption = "新建";
            this.bbiNew.Id = 8;
            this.bbiNew.Name = "bbiNew";
            this.bbiNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNew_ItemClick);
            // 
            // tvFMList
            // 
            this.tvFMList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFMList.FullRowSelect = true;
            this.tvFMList.HideSelection = false;
            this.tvFMList.Location = new System.Drawing.Point(0, 95);
            this.tvFMList.Name = "tvFMList";
            this.tvFMList.Size = new System.Drawing.Size(240, 149);
            this.tvFMList.TabIndex = 4;
            this.tvFMList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFMList_AfterSelect);
            // 
            // SQXXList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvFMList);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SQXXList";
            this.Size = new System.Drawing.Size(240, 244);
            ((System.ComponentModel.ISupportInitialize)(this.bmMainBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricbSQLX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riteFMMC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riteSQH)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.BarManager bmMainBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarEditItem beiSQLX;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ricbSQLX;
        private DevExpress.XtraBars.BarEditItem beiFMMC;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riteFMMC;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem bbiSeek;
        private System.Windows.Forms.TreeView tvFMList;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarEditItem beiSQH;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riteSQH;
        private DevExpress.XtraBars.BarButtonItem bbiClear;
        private DevExpress.XtraBars.BarButtonItem bbiNew;
    }
}
