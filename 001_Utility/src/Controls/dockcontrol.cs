/*
 * Hosts a toolbar with Add, Modify and Delete buttons above a single-select details list, and
 * turns toolbar, double-click and context-menu actions into the control's own events. Edit, Delete
 * and View actions read the first-column text of the selected row and pass it as
 * FileInfoEvent.Filename. They do nothing when no row is selected. The Add button's drop-down is
 * rebuilt from MenuList and AddFileMenu by the Paint handler, which the MenuList setter also calls
 * directly. The host fills the list through Lists and subscribes to the events; the control itself
 * never adds or removes rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars; 

namespace Utility.Controls
{
	/// <summary>
	/// dockcontrol 的摘要说明。
	/// </summary>
	public class dockcontrol : System.Windows.Forms.UserControl
	{
		private DevExpress.XtraBars.BarManager bmMainBar;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem iAdd;
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraBars.BarButtonItem iModify;
		private DevExpress.XtraBars.BarButtonItem iDelete;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private System.Windows.Forms.ContextMenuStrip cmOpertionType;
		private System.Windows.Forms.ToolStripMenuItem tsmModify;
		private System.Windows.Forms.ToolStripMenuItem tsmView;
		/// <summary>
		/// Read only by the Paint handler, so a change takes effect on the next repaint; the setter
		/// does not trigger one.
		/// </summary>
		private bool showAddNewMenu=true;
		/// <summary>
		/// Checked in listView1_MouseUp; while false, a right-click on a row neither selects it nor
		/// opens cmOpertionType.
		/// </summary>
		private bool showContextMenu = false;
		/// <summary>
		/// 是否显示右键菜单
		/// </summary>
		[Description("是否显示右键菜单"),DefaultValue(false),Category("设置")]
		public bool ShowContextMenu
		{
			get{return showContextMenu;}
			set{showContextMenu = value;}
		}

		/// <summary>
		/// 是否显示新建按钮的菜单
		/// </summary>
		[Description("是否显示新建按钮的菜单"),DefaultValue(true),Category("设置")]
		public bool ShowAddNewMenu
		{
			get{return this.showAddNewMenu;} 
			set{this.showAddNewMenu = value;}
		}

		/// <summary>
		/// 菜单项列表
		/// </summary>
		string[] menuList;
		[Description("菜单项列表"),Category("设置")]
		public string[] MenuList
		{
			get{return this.menuList;}
			set{
				   this.menuList = value;
				  // Calls the Paint handler directly so the drop-down is rebuilt at once instead
				  // of on the next repaint; the handler ignores both arguments, so nulls are
				  // enough. With ShowAddNewMenu and AddFileMenu on, setting null leaves only the
				  // "文件..." entry.
				  dockcontrol_Paint(null,null);
			   }
		}
		/// <summary>
		/// "增加"子菜单 增加 "文件..." 菜单
		/// </summary>
		private bool addFileMenu = false;
		[Description("\"增加\"按钮增加 \"文件...\" 菜单"),DefaultValue(false),Category("设置")]
		public bool AddFileMenu
		{
			get{return this.addFileMenu;}
			set{
				   // Unlike MenuList, this setter does not rebuild the drop-down; the "文件..."
				   // entry appears or disappears on the next repaint or MenuList assignment.
				   this.addFileMenu = value;
			   }
		}
		/// <summary>
		/// 新建按钮点击事件
		/// </summary>
		public  delegate void NewClickEvent(object sender, System.EventArgs e);
		/// <summary>
		/// Each public event forwards add and remove to a private backing event like this one,
		/// which the click handlers invoke after a null check, so a click with no subscribers does
		/// nothing.
		/// </summary>
		private event NewClickEvent NewClickHandler;
		[Description("当点击新建按钮时发生。"),Category("设置")]
		public event NewClickEvent NewClick
		{
			add{NewClickHandler+=value;}
			remove{NewClickHandler-=value;}
		}

		/// <summary>
		/// 编辑按钮事件
		/// </summary>
		public delegate void EditClickEvent(object sender, FileInfoEvent e);
		private event EditClickEvent EditClickHandler;
		[Description("当点击编辑按钮时发生。"),Category("设置")]
		public event EditClickEvent EditClick
		{
			add{EditClickHandler += value;}
			remove{EditClickHandler -= value;}
		}

		/// <summary>
		/// 删除按钮的事件
		/// </summary>
		public  delegate void DeleteClickEvent(object sender, FileInfoEvent e);
		private event DeleteClickEvent DeleteClickHandler;
		[Description("当点击删除按钮时发生。"),Category("设置")]
		public event DeleteClickEvent DeleteClick
		{
			add{DeleteClickHandler+=value;}
			remove{DeleteClickHandler-=value;}
		}

		/// <summary>
		/// XtraItem子菜单点击事件
		/// </summary>
		public  delegate void XtraBarsItemClickEvent(object sender, DevExpress.XtraBars.ItemClickEventArgs e);
		private event XtraBarsItemClickEvent XtraBarsItemClickHandler;
		[Description("当点击新建按钮下拉菜单按钮时发生。"),Category("设置")]
		public event XtraBarsItemClickEvent XtraBarsItemClick
		{
			add{XtraBarsItemClickHandler+=value;}
			remove{XtraBarsItemClickHandler-=value;}
		}

		/// <summary>
		/// "增加"子菜单 增加 "文件..." 菜单 点击按钮的事件
		/// </summary>
		private event XtraBarsItemClickEvent XtraBarsAddFileClickHandler;
		[Description("当点击增加按钮下拉菜单中的\"文件...\"按钮时发生。"),Category("设置")]
		public event XtraBarsItemClickEvent XtraBarsAddFileClick
		{
			add{XtraBarsAddFileClickHandler += value;}
			remove{XtraBarsAddFileClickHandler -= value;}
		}

		/// <summary>
		/// 查看按钮的事件
		/// </summary>
		public  delegate void ViewClickEvent(object sender, FileInfoEvent e);
		private event ViewClickEvent ViewClickHandler;
		[Description("当点击查看按钮时发生。"),Category("设置")]
		public event ViewClickEvent ViewClick
		{
			add{ViewClickHandler+=value;}
			remove{ViewClickHandler-=value;}
		}
		/// <summary>
		/// 获得列表对象
		/// </summary>
		[Description("获得列表对象"),Category("设置")]
		public System.Windows.Forms.ListView Lists
		{
			// Returns the internal ListView itself, so the host adds rows here; the Text of each
			// row's first column is what the events carry as Filename.
			get{return this.listView1;}
		}

		public dockcontrol()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns the bar manager, both image lists and the context menu strip,
				// since each was created with it; the list and dock controls are child controls
				// and are disposed by the base call.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码

		///
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
	
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dockcontrol));
			this.bmMainBar = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.iAdd = new DevExpress.XtraBars.BarButtonItem();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
			this.iModify = new DevExpress.XtraBars.BarButtonItem();
			this.iDelete = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.cmOpertionType = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmModify = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmView = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.bmMainBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			this.cmOpertionType.SuspendLayout();
			this.SuspendLayout();
			// 
			// bmMainBar
			// 
			this.bmMainBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																		  this.bar1});
			this.bmMainBar.DockControls.Add(this.barDockControlTop);
			this.bmMainBar.DockControls.Add(this.barDockControlBottom);
			this.bmMainBar.DockControls.Add(this.barDockControlLeft);
			this.bmMainBar.DockControls.Add(this.barDockControlRight);
			this.bmMainBar.Form = this;
			this.bmMainBar.Images = this.imageList1;
			this.bmMainBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																				this.iAdd,
																				this.iModify,
																				this.iDelete});
			// 
			// bmMainBar.MaxItemId
			// 
			this.bmMainBar.MaxItemId = 13;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 1";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																							  new DevExpress.XtraBars.LinkPersistInfo(this.iAdd),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.iModify, true),
																							  new DevExpress.XtraBars.LinkPersistInfo(this.iDelete)});
			this.bar1.OptionsBar.AllowRename = true;
			this.bar1.Text = "工具栏";
			// 
			// iAdd
			// 
			this.iAdd.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this.iAdd.Caption = "增加";
			this.iAdd.DropDownControl = this.popupMenu1;
			this.iAdd.Hint = "增加";
			this.iAdd.Id = 1;
			this.iAdd.ImageIndex = 0;
			this.iAdd.Name = "iAdd";
			this.iAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.iAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAdd_ItemClick);
			// 
			// popupMenu1
			// 
			this.popupMenu1.Manager = this.bmMainBar;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// iModify
			// 
			this.iModify.Caption = "修改";
			this.iModify.Hint = "修改";
			this.iModify.Id = 3;
			this.iModify.ImageIndex = 1;
			this.iModify.Name = "iModify";
			this.iModify.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.iModify.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Modify_ItemClick);
			// 
			// iDelete
			// 
			this.iDelete.Caption = "删除";
			this.iDelete.Hint = "删除";
			this.iDelete.Id = 4;
			this.iDelete.ImageIndex = 2;
			this.iDelete.Name = "iDelete";
			this.iDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.iDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.delete_ItemClick);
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
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader1,
																						this.columnHeader2
																					});
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(0, 25);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.ShowItemToolTips = true;
			this.listView1.Size = new System.Drawing.Size(240, 219);
			this.listView1.SmallImageList = this.imageList2;
			this.listView1.TabIndex = 4;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
			this.listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "名称";
			this.columnHeader1.Width = 110;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "页(项)数";
			this.columnHeader2.Width = 80;
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "MustFile");
			this.imageList2.Images.SetKeyName(1, "File.gif");
			// 
			// cmOpertionType
			// 
			this.cmOpertionType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																							this.tsmModify,
																							this.tsmView});
			this.cmOpertionType.Name = "cmOpertionType";
			this.cmOpertionType.Size = new System.Drawing.Size(97, 48);
			// 
			// tsmModify
			// 
			this.tsmModify.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
			this.tsmModify.Name = "tsmModify";
			this.tsmModify.Size = new System.Drawing.Size(96, 22);
			this.tsmModify.Text = "修改";
			this.tsmModify.Click += new System.EventHandler(this.tsmModify_Click);
			// 
			// tsmView
			// 
			this.tsmView.Name = "tsmView";
			this.tsmView.Size = new System.Drawing.Size(96, 22);
			this.tsmView.Text = "查看";
			this.tsmView.Click += new System.EventHandler(this.tsmView_Click);
			// 
			// dockcontrol
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "dockcontrol";
			this.Size = new System.Drawing.Size(240, 244);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.dockcontrol_Paint);
			((System.ComponentModel.ISupportInitialize)(this.bmMainBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			this.cmOpertionType.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 增加事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		private void iAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The bar's ItemClickEventArgs is passed on as plain EventArgs; this fires for the
			// button itself, while the drop-down entries raise XtraBarsItemClick or
			// XtraBarsAddFileClick instead.
			if(this.NewClickHandler != null)
				NewClickHandler(sender,e);
		}
		/// <summary>
		/// 修改事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Modify_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ModifyItem(sender);		
		}

		/// <summary>
		/// 点击菜单中修改菜单的处理
		/// </summary>
		/// <param name="sender"></param>
		private void ModifyItem(object sender)
		{
			// MultiSelect is off, so index 0 is the only selected row; the toolbar Modify button
			// and the context-menu Modify item both come here and raise EditClick.
			if(this.listView1.SelectedItems.Count > 0)
			{
				string filename = this.listView1.SelectedItems[0].Text;
				FileInfoEvent args = new FileInfoEvent();
				args.Filename = filename;
				if(this.EditClickHandler != null)
					EditClickHandler(sender,args);
			}
		}

		/// <summary>
		/// This runs on every paint, so the drop-down is cleared first and then rebuilt from
		/// MenuList and AddFileMenu. The items of the old entries leave the bar manager too, so
		/// neither the entries nor the manager's items pile up on each repaint.
		/// </summary>
		private void dockcontrol_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(this.showAddNewMenu)
			{
				// Set on every paint so that turning ShowAddNewMenu back on restores the drop-down
				// arrow after the else branch switched it to Default.
				iAdd.ButtonStyle = BarButtonStyle.DropDown;
				foreach(DevExpress.XtraBars.BarItemLink link in this.popupMenu1.ItemLinks) this.bmMainBar.Items.Remove(link.Item);
				this.popupMenu1.ClearLinks();
				if(this.menuList!=null)
				{
					foreach(string menu in menuList)
					{
						DevExpress.XtraBars.BarButtonItem tmpXtraMenu = new DevExpress.XtraBars.BarButtonItem(this.bmMainBar,menu);
						// All generated entries share one handler; subscribers tell them apart
						// through the clicked item in the event args, whose caption is the menu
						// string.
						tmpXtraMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.XtraMenu_ItemClick);
						this.popupMenu1.AddItem(tmpXtraMenu);
					}
				}
				if(this.addFileMenu)
				{
					DevExpress.XtraBars.BarButtonItem fileXtraMenu = new DevExpress.XtraBars.BarButtonItem(this.bmMainBar,"文件...");
					fileXtraMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.XtraMenu_AddItemClick);
					this.popupMenu1.AddItem(fileXtraMenu);
					// Links[0] is the link AddItem just created. It puts a group separator before
					// "文件..." whenever MenuList is not null: for MenuList {"A","B"} the menu reads
					// A, B, separator, 文件.... An empty non-null array still sets it even though
					// "文件..." is then the first entry.
					fileXtraMenu.Links[0].BeginGroup = (this.menuList ==null?false:true);
				}
			}
			else
				iAdd.ButtonStyle = BarButtonStyle.Default;
			
		}
		//新建按钮的下拉 菜单点击事件处理函数

		private void XtraMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(XtraBarsItemClickHandler!=null)
				XtraBarsItemClickHandler(sender,e);
		}
		//新建按钮的下拉 菜单点击事件处理函数-"增加"子菜单 增加 "文件..." 菜单
		private void XtraMenu_AddItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if(XtraBarsAddFileClickHandler!=null)
				XtraBarsAddFileClickHandler(sender,e);
		}

		/// <summary>
		/// 列表双击修改事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listView1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Raises EditClick, the same event as the Modify button, with the selected row's name.
			if(this.listView1.SelectedItems.Count > 0)
			{
				string filename = this.listView1.SelectedItems[0].Text;
				FileInfoEvent args = new FileInfoEvent();
				args.Filename = filename;
				if(this.EditClickHandler != null)
					EditClickHandler(sender,args);
			}
		}

		/// <summary>
		/// 删除事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void delete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Raises DeleteClick with the selected name; this method does not remove the row from
			// the list.
			if(this.listView1.SelectedItems.Count >0)
			{
				string filename = this.listView1.SelectedItems[0].Text;
				FileInfoEvent args = new FileInfoEvent();
				args.Filename = filename;
				if(this.DeleteClickHandler != null)
					DeleteClickHandler(sender,args);
			}
		}

		/// <summary>
		/// 跳转操作类型
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!this.showContextMenu)
				return;
			// GetItemAt returns null over blank space, so right-clicking outside a row shows no
			// menu, and only the right button opens it.
			ListViewItem item = this.listView1.GetItemAt(e.X,e.Y);
			if(item != null && e.Button == MouseButtons.Right)
			{
				// The row under the pointer is selected first because tsmModify_Click and
				// tsmView_Click read SelectedItems rather than the clicked position.
				item.Selected = true;
				this.cmOpertionType.Show(this.listView1,e.X,e.Y);
			}
		}

		private void tsmModify_Click(object sender, System.EventArgs e)
		{
			ModifyItem(sender);
		}

		private void tsmView_Click(object sender, System.EventArgs e)
		{
			// Same selection rule as ModifyItem but raises ViewClick; only the context menu leads
			// here.
			if(this.listView1.SelectedItems.Count > 0)
			{
				string filename = this.listView1.SelectedItems[0].Text;
				FileInfoEvent args = new FileInfoEvent();
				args.Filename = filename;
				if(this.ViewClickHandler != null)
					ViewClickHandler(sender,args);
			}
		}

		/// <summary>
		/// Neither this nor DisabledDeleteButton has a counterpart in this class that enables the
		/// button again.
		/// </summary>
		public void DisabledNewButton()
		{
			this.iAdd.Enabled = false;
		}
		public void DisabledDeleteButton()
		{
			this.iDelete.Enabled = false;
		}
	}
}
