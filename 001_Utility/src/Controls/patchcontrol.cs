/*
 * A list of file names sits under two DevExpress toolbars, and this control turns button clicks
 * and list double-clicks into public events for the host form. Each public event keeps its
 * handlers in a private delegate field through custom add/remove accessors. Each click handler
 * checks that field for null before invoking it. Edit and delete pass the first selected item's
 * text in a FileInfoEvent, and the other buttons pass the toolbar's own event args through.
 * SetPatched adds a fixed entry to the list at most once and records that in Patched.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using MSXML2;
using AxMSFlexGridLib;
namespace Utility.Controls
{
	public class patchcontrol : System.Windows.Forms.UserControl
	{

		#region 声明无控件事件

		#region 答复事件
		/// <summary>
		/// 声明新建答复代理
		/// </summary>
		public delegate void NewClickEvent(object sender, System.EventArgs e);

		/// <summary>
		/// Backing store for NewClick; the add/remove accessors below combine or remove delegates
		/// here, and bbiReply_ItemClick invokes it.
		/// </summary>
		private event NewClickEvent newClick;

		[Description("当点击新建按钮时发生。")]
		[Category("设置")]
		public event NewClickEvent NewClick 
		{
			add 
			{
				newClick = (NewClickEvent)System.Delegate.Combine(newClick, value);
			}
			remove
			{
				newClick = (NewClickEvent)System.Delegate.Remove(newClick, value);
			}
		}
		#endregion

		#region 修改事件
		/// <summary>
		/// 声明编辑代理
		/// </summary>
		public delegate void EditClickEvent(object sender, FileInfoEvent e);

		private event EditClickEvent editClick;

		[Description("当点击编辑按钮时发生。")]
		[Category("设置")]
		public event EditClickEvent EditClick
		{
			add 
			{
				editClick = (EditClickEvent)System.Delegate.Combine(editClick, value);
			}
			remove
			{
				editClick = (EditClickEvent)System.Delegate.Remove(editClick, value);
			}
		}
		#endregion

		#region 归档事件
		/// <summary>
		/// 声明归档代理
		/// </summary>
		public delegate void ArchiveClickEvent(object sender, System.EventArgs e);
		private event ArchiveClickEvent archiveClick;

		[Description("当点击归档按钮时发生。")]
		[Category("设置")]
		public event ArchiveClickEvent ArchiveClick
		{
			add
			{
				archiveClick = (ArchiveClickEvent)System.Delegate.Combine(archiveClick, value);
			}
			remove 
			{
				archiveClick = (ArchiveClickEvent)System.Delegate.Remove(archiveClick, value);
			}
		}

		/// <summary>
		/// Reuses the ArchiveClickEvent delegate type, so SelNoticeClick handlers share the archive
		/// signature; raised only by the relation button.
		/// </summary>
		private event ArchiveClickEvent selNoticeClick;

		[Category("设置")]
		[Description("当关联通知书按钮时发生。")]
		public event ArchiveClickEvent SelNoticeClick
		{
			add
			{
				selNoticeClick = (ArchiveClickEvent)System.Delegate.Combine(selNoticeClick, value);
			}
			remove 
			{
				selNoticeClick = (ArchiveClickEvent)System.Delegate.Remove(selNoticeClick, value);
			}
		}
		#endregion

		#region 删除事件
		/// <summary>
		/// 声明删除事件
		/// </summary>
		private event EditClickEvent deleteClick;

		[Description("当点击删除按钮时发生。")]
		[Category("设置")]
		public event EditClickEvent DeleteClick
		{
			add 
			{
				deleteClick = (EditClickEvent)System.Delegate.Combine(deleteClick, value);
			}
			remove
			{
				deleteClick = (EditClickEvent)System.Delegate.Remove(deleteClick, value);
			}
		}
		#endregion

		#region 外部可用属性
		[Category("设置")]
		[Description("获得列表对象")]
		public System.Windows.Forms.ListView Lists
		{
			get
			{
				return this.lvMain;
			}
			set
			{
				this.lvMain = value;
			}
		}

		/// <summary>
		/// patchcontrol_Load forces this button to Never, so a value set here before the control
		/// first loads is overwritten; set it after Load to make the button visible.
		/// </summary>
		[Category("设置")]
		[Description("得到或设置关联按钮的显示状态")]
		public DevExpress.XtraBars.BarItemVisibility ReleationButton
		{
			get
			{
				return this.bbiReleation.Visibility;
			}
			set
			{
				this.bbiReleation.Visibility = value;
			}
		}
		
		[Category("设置")]
		[Description("得到或设置答复按钮的标题")]
		public string ButtonCaption
		{
			get
			{
				return this.bbiReply.Caption;
			}
			set
			{
				this.bbiReply.Caption = value;
			}
		}

		/// <summary>
		/// Becomes true in SetPatched and is never reset in this class, which keeps the patch entry
		/// from being added twice.
		/// </summary>
		private bool patched=false;

		[Description("得到补正的状态")]
		[Category("设置")]
		public bool Patched
		{
			get
			{
				return this.patched;
			}
		}
		#endregion

		#endregion

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraBars.BarManager bmMainBar;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private System.Windows.Forms.ListView lvMain;
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem bbiReply;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarButtonItem bbiEdit;
		private DevExpress.XtraBars.BarButtonItem bbiDelete;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private DevExpress.XtraBars.BarButtonItem bbiPatch;
		private DevExpress.XtraBars.BarButtonItem bbiReleation;
		private DevExpress.XtraBars.BarButtonItem bbiPct;
		public patchcontrol()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}
		#region 定义按钮事件处理过程
		/// <summary>
		/// Raises NewClick with the toolbar's ItemClickEventArgs as the EventArgs, so handlers can
		/// cast back to reach the clicked item.
		/// </summary>
		private void bbiReply_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(newClick!=null)
				this.newClick(sender,e);
		}

		/// <summary>
		/// Does nothing without a selection; MultiSelect is off in InitializeComponent, so
		/// SelectedItems[0] is the only selected row.
		/// </summary>
		private void bbiEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(this.lvMain.SelectedItems.Count<=0)
				return;
			string Filename="";
			if(this.lvMain.SelectedItems.Count>0)
			{
				Filename=this.lvMain.SelectedItems[0].Text;
			}
			// The file name handed to EditClick is the item's display text, e.g. the entry added
			// by SetPatched yields that entry's caption.
			FileInfoEvent p_FileInfoEvent =new FileInfoEvent();
			p_FileInfoEvent.Filename=Filename;
			if(editClick!=null)
				this.editClick(sender,p_FileInfoEvent);
		}

		private void bbiPatch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(archiveClick!=null)
				this.archiveClick(sender,e);
		}

		private void bbiReleation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(selNoticeClick!=null)
				this.selNoticeClick(sender,e);
		}

		/// <summary>
		/// Unlike the edit button, this raises EditClick even when nothing is selected, because
		/// there is no early return; the sender here is the ListView, not a toolbar item.
		/// </summary>
		private void lvMain_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string Filename="";
			if(this.lvMain.SelectedItems.Count>0)
			{
				Filename=this.lvMain.SelectedItems[0].Text;
			}
			FileInfoEvent p_FileInfoEvent =new FileInfoEvent();
			p_FileInfoEvent.Filename=Filename;
			if(editClick!=null)
				this.editClick(sender,p_FileInfoEvent);
		}

		/// <summary>
		/// Hides the relation button each time the control loads, overriding any earlier
		/// ReleationButton assignment.
		/// </summary>
		private void patchcontrol_Load(object sender, System.EventArgs e)
		{
			this.bbiReleation.Visibility =DevExpress.XtraBars.BarItemVisibility.Never;
		}

		/// <summary>
		/// Same selection rule as the edit button, but routes the FileInfoEvent to DeleteClick; the
		/// list itself is not changed here, so removal is left to the handler.
		/// </summary>
		private void bbiDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(this.lvMain.SelectedItems.Count<=0)
				return;
			string Filename="";
			if(this.lvMain.SelectedItems.Count>0)
			{
				Filename=this.lvMain.SelectedItems[0].Text;
			}
			FileInfoEvent p_FileInfoEvent =new FileInfoEvent();
			p_FileInfoEvent.Filename=Filename;
			if(deleteClick!=null)
				this.deleteClick(sender,p_FileInfoEvent);
		}

		/// <summary>
		/// Forwards the 修改译文 button click to PctClick; ButtonEnabled controls whether this button
		/// can be clicked.
		/// </summary>
		private void bbiPct_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(pctClick!=null)
				this.pctClick(sender,e);
		}
		#endregion

		#region 释放资源


		/// <summary>
		/// The components container owns the image lists and the bar manager created with it, so
		/// disposing it releases them.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region 设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(patchcontrol));
			this.bmMainBar = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.bbiReply = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPatch = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPct = new DevExpress.XtraBars.BarButtonItem();
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.bbiEdit = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDelete = new DevExpress.XtraBars.BarButtonItem();
			this.bbiReleation = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.lvMain = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.bmMainBar)).BeginInit();
			this.SuspendLayout();
			// 
			// bmMainBar
			// 
			this.bmMainBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																		   this.bar1,
																		   this.bar2});
			this.bmMainBar.DockControls.Add(this.barDockControlTop);
			this.bmMainBar.DockControls.Add(this.barDockControlBottom);
			this.bmMainBar.DockControls.Add(this.barDockControlLeft);
			this.bmMainBar.DockControls.Add(this.barDockControlRight);
			this.bmMainBar.Form = this;
			this.bmMainBar.Images = this.imageList1;
			this.bmMainBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																				this.bbiReply,
																				this.bbiEdit,
																				this.bbiDelete,
																				this.bbiPatch,
																				this.bbiReleation,
																				this.bbiPct});
			this.bmMainBar.MaxItemId = 6;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 1";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.bbiReply),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.bbiPatch, true),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.bbiPct)});
			this.bar1.Text = "答复工具栏";
			// 
			// bbiReply
			// 
			this.bbiReply.Caption = "答复";
			this.bbiReply.Id = 0;
			this.bbiReply.ImageIndex = 0;
			this.bbiReply.Name = "bbiReply";
			this.bbiReply.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.bbiReply.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiReply_ItemClick);
			// 
			// bbiPatch
			// 
			this.bbiPatch.Caption = "补正";
			this.bbiPatch.Id = 3;
			this.bbiPatch.ImageIndex = 3;
			this.bbiPatch.Name = "bbiPatch";
			this.bbiPatch.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.bbiPatch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPatch_ItemClick);
			// 
			// bbiPct
			// 
			this.bbiPct.Caption = "修改译文";
			this.bbiPct.Id = 5;
			this.bbiPct.ImageIndex = 1;
			this.bbiPct.Name = "bbiPct";
			this.bbiPct.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.bbiPct.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPct_ItemClick);
			// 
			// bar2
			// 
			this.bar2.BarName = "Custom 2";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 1;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.bbiEdit),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.bbiDelete),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.bbiReleation)});
			this.bar2.Text = "补正工具栏";
			// 
			// bbiEdit
			// 
			this.bbiEdit.Caption = "修改";
			this.bbiEdit.Id = 1;
			this.bbiEdit.ImageIndex = 1;
			this.bbiEdit.Name = "bbiEdit";
			this.bbiEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.bbiEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEdit_ItemClick);
			// 
			// bbiDelete
			// 
			this.bbiDelete.Caption = "删除";
			this.bbiDelete.Id = 2;
			this.bbiDelete.ImageIndex = 2;
			this.bbiDelete.Name = "bbiDelete";
			this.bbiDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.bbiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDelete_ItemClick);
			// 
			// bbiReleation
			// 
			this.bbiReleation.Caption = "关联";
			this.bbiReleation.Id = 4;
			this.bbiReleation.ImageIndex = 1;
			this.bbiReleation.Name = "bbiReleation";
			this.bbiReleation.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.bbiReleation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiReleation_ItemClick);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "MustFile");
			this.imageList2.Images.SetKeyName(1, "File.gif");
			// 
			// lvMain
			// 
			this.lvMain.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.columnHeader1});
			this.lvMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvMain.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvMain.HideSelection = false;
			this.lvMain.Location = new System.Drawing.Point(0, 51);
			this.lvMain.MultiSelect = false;
			this.lvMain.Name = "lvMain";
			this.lvMain.ShowItemToolTips = true;
			this.lvMain.Size = new System.Drawing.Size(240, 193);
			this.lvMain.SmallImageList = this.imageList2;
			this.lvMain.TabIndex = 5;
			this.lvMain.UseCompatibleStateImageBehavior = false;
			this.lvMain.View = System.Windows.Forms.View.Details;
			this.lvMain.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvMain_MouseDoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "文件名称";
			this.columnHeader1.Width = 230;
			// 
			// patchcontrol
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lvMain);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "patchcontrol";
			this.Size = new System.Drawing.Size(240, 244);
			this.Load += new System.EventHandler(this.patchcontrol_Load);
			((System.ComponentModel.ISupportInitialize)(this.bmMainBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Delegate and backing field for PctClick, wired through the same Combine/Remove accessor
		/// pattern as the other events.
		/// </summary>
		public delegate void PctClickEvent(object sender, System.EventArgs e);
		private event PctClickEvent pctClick;
		[Description("当点击归档按钮时发生。")]
		[Category("设置")]
		public event PctClickEvent PctClick
		{
			add 
			{
				pctClick = (PctClickEvent)System.Delegate.Combine(pctClick, value);
			}
			remove
			{
				pctClick = (PctClickEvent)System.Delegate.Remove(pctClick, value);
			}
		}

		/// <summary>
		/// The patched check makes repeated calls harmless: the first call adds one item using
		/// image 0 of imageList2, and later calls leave the list unchanged.
		/// </summary>
		public void SetPatched()
		{
			if(!patched)
			{
				patched=true;
				this.lvMain.Items.Add("补正书",0);
			}
		}

		/// <summary>
		/// Write-only; enables or disables only the bbiPct button, so PctClick cannot fire while it
		/// is disabled.
		/// </summary>
		public bool ButtonEnabled
		{
			set
			{
				this.bbiPct.Enabled=value;
			}
		}
	}
}
