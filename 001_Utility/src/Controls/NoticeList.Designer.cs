namespace Utility.Controls
{
    partial class NoticeList
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.components = new System.ComponentModel.Container();
            this.bmMainBar = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.beiSQH = new DevExpress.XtraBars.BarEditItem();
            this.ricbSQH = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.beiSearchTZS = new DevExpress.XtraBars.BarEditItem();
            this.riteTZS = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.bciPTSQ = new DevExpress.XtraBars.BarCheckItem();
            this.bciPCT = new DevExpress.XtraBars.BarCheckItem();
            this.bciFSWX = new DevExpress.XtraBars.BarCheckItem();
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.bciSFDF = new DevExpress.XtraBars.BarCheckItem();
            this.bbiSearchTZS = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.lists = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmMainBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricbSQH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riteTZS)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemButtonEdit2
            // 
            this.repositoryItemButtonEdit2.AutoHeight = false;
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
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
            this.beiSQH,
            this.bciSFDF,
            this.bciPTSQ,
            this.bciPCT,
            this.bciFSWX,
            this.beiSearchTZS,
            this.bbiSearchTZS});
            this.bmMainBar.MaxItemId = 13;
            this.bmMainBar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricbSQH,
            this.riteTZS});
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.beiSQH)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.Text = "筛选工具栏1";
            // 
            // beiSQH
            // 
            this.beiSQH.AutoFillWidth = true;
            this.beiSQH.Caption = "申请号";
            this.beiSQH.Edit = this.ricbSQH;
            this.beiSQH.EditValue = "";
            this.beiSQH.Id = 0;
            this.beiSQH.Name = "beiSQH";
            this.beiSQH.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.beiSQH.Width = 140;
            // 
            // ricbSQH
            // 
            this.ricbSQH.AutoHeight = false;
            this.ricbSQH.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.ricbSQH.Name = "ricbSQH";
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 2";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 2;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.beiSearchTZS, "", false, true, true, 100)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "筛选工具栏2";
            // 
            // beiSearchTZS
            // 
            this.beiSearchTZS.AutoFillWidth = true;
            this.beiSearchTZS.Caption = "通知书";
            this.beiSearchTZS.Edit = this.riteTZS;
            this.beiSearchTZS.Id = 9;
            this.beiSearchTZS.Name = "beiSearchTZS";
            this.beiSearchTZS.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.beiSearchTZS.Width = 140;
            // 
            // riteTZS
            // 
            this.riteTZS.Name = "riteTZS";
            // 
            // bar3
            // 
            this.bar3.BarName = "Custom 3";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bciPTSQ),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciPCT),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciFSWX)});
            this.bar3.Offset = 2;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.Text = "申请类型工具栏";
            // 
            // bciPTSQ
            // 
            this.bciPTSQ.Caption = "普通申请";
            this.bciPTSQ.Checked = true;
            this.bciPTSQ.Id = 6;
            this.bciPTSQ.Name = "bciPTSQ";
            this.bciPTSQ.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciPTSQ_CheckedChanged);
            // 
            // bciPCT
            // 
            this.bciPCT.Caption = "PCT申请";
            this.bciPCT.Checked = true;
            this.bciPCT.Id = 7;
            this.bciPCT.Name = "bciPCT";
            this.bciPCT.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciPCT_CheckedChanged);
            // 
            // bciFSWX
            // 
            this.bciFSWX.Caption = "复审无效";
            this.bciFSWX.Enabled = false;
            this.bciFSWX.Id = 8;
            this.bciFSWX.Name = "bciFSWX";
            this.bciFSWX.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciFSWX_CheckedChanged);
            // 
            // bar4
            // 
            this.bar4.BarName = "Custom 4";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 3;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bciSFDF),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSearchTZS)});
            this.bar4.Text = "Custom 4";
            // 
            // bciSFDF
            // 
            this.bciSFDF.Caption = "未答复";
            this.bciSFDF.Id = 3;
            this.bciSFDF.Name = "bciSFDF";
            this.bciSFDF.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciSFDF_CheckedChanged);
            // 
            // bbiSearchTZS
            // 
            this.bbiSearchTZS.Caption = "搜索";
            this.bbiSearchTZS.Id = 12;
            this.bbiSearchTZS.Name = "bbiSearchTZS";
            this.bbiSearchTZS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSearchTZS_ItemClick);
            // 
            // lists
            // 
            this.lists.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lists.FullRowSelect = true;
            this.lists.HideSelection = false;
            this.lists.Location = new System.Drawing.Point(0, 91);
            this.lists.MultiSelect = false;
            this.lists.Name = "lists";
            this.lists.ShowItemToolTips = true;
            this.lists.Size = new System.Drawing.Size(199, 153);
            this.lists.TabIndex = 4;
            this.lists.UseCompatibleStateImageBehavior = false;
            this.lists.View = System.Windows.Forms.View.Details;
            this.lists.Click += new System.EventHandler(this.lists_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "申请号";
            this.columnHeader1.Width = 51;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "名称";
            this.columnHeader2.Width = 78;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "答复日期";
            this.columnHeader3.Width = 66;
            // 
            // NoticeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lists);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "NoticeList";
            this.Size = new System.Drawing.Size(199, 244);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmMainBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricbSQH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riteTZS)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager bmMainBar;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarEditItem beiSQH;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ricbSQH;
        private DevExpress.XtraBars.BarCheckItem bciSFDF;

        private System.Windows.Forms.ListView lists;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarCheckItem bciPTSQ;
        private DevExpress.XtraBars.BarCheckItem bciPCT;
        private DevExpress.XtraBars.BarCheckItem bciFSWX;
        private DevExpress.XtraBars.BarEditItem beiSearchTZS;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riteTZS;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarButtonItem bbiSearchTZS;

    }
}
