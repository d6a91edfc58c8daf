/*
 * A search panel: three toolbar editors hold filter values for application type, invention name
 * and application number above a tree view, and three buttons sit beneath them. The control does
 * no searching itself. It exposes the editor values as strings and forwards the search button, the
 * new button and tree selection to subscribers as events. A host typically reads the filters in
 * its SearchClick handler and fills nodes through the tree property.
 */
using System;
using System.Windows.Forms;
using Utility;

namespace Utility.Controls {
    public partial class SQXXList : UserControl {
        public SQXXList() {
            InitializeComponent();
        }


        /// <summary>
        /// 树对象
        /// </summary>
        [System.ComponentModel.Category("设置")]
        [System.ComponentModel.Description("获得树对象")]
        public TreeView tree {
            // Returns the designer's tree view itself, so the host adds and reads nodes directly;
            // the control never populates it.
            get {
                return this.tvFMList;
            }
        }

        /// <summary>
        /// 申请类型
        /// </summary>
        [System.ComponentModel.Description("获取或设置\"申请类型\"的值")]
        [System.ComponentModel.Category("设置")]
        public string SQLX {
            get {
                // A null editor value, which is the initial state and the state after clearing,
                // reads as an empty string, so callers never get null.
                if (this.beiSQLX.EditValue != null)
                    return this.beiSQLX.EditValue.ToString();
                return "";
            }
            set {
                // Assigning null resets the editor, and the getter then reports an empty string.
                this.beiSQLX.EditValue = value;
            }
        }

        /// <summary>
        /// 发明名称
        /// </summary>
        [System.ComponentModel.Category("设置")]
        [System.ComponentModel.Description("获取或设置\"发明名称\"的值")]
        public string FMMC {
            get {
                if (this.beiFMMC.EditValue != null)
                    return this.beiFMMC.EditValue.ToString();
                return "";
            }
            set {
                this.beiFMMC.EditValue = value;
            }
        }

        /// <summary>
        /// This delegate is null until someone subscribes, which is why the handler checks it
        /// before raising.
        /// </summary>
        private EventHandler searchClick;
        /// <summary>
        /// 当点击搜索后发生。
        /// </summary>
        [System.ComponentModel.Description("当点击搜索后发生。")]
        [System.ComponentModel.Category("设置")]
        public event EventHandler SearchClick
        {
            add { searchClick += value; }
            remove { searchClick -= value; }
        }
        private void bbiSeek_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Passes the toolbar item as sender and the DevExpress ItemClickEventArgs as e, so
            // handlers must cast e to reach the clicked item.
            if (searchClick != null)
                searchClick(sender, e);
        }

        private void bbiClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Sets all three filters to null rather than an empty string, and raises no event; the
            // tree's nodes are left as they were.
            this.beiFMMC.EditValue = null;
            this.beiSQH.EditValue = null;
            this.beiSQLX.EditValue = null;
        }

        private EventHandler newClick;
        /// <summary>
        /// 当点击新建后发生。
        /// </summary>
        [System.ComponentModel.Description("当点击新建后发生。")]
        [System.ComponentModel.Category("设置")]
        public event EventHandler NewClick
        {
            add { newClick += value; }
            remove { newClick -= value; }
        }
        /// <summary>
        /// Forwards the click the same way SearchClick does.
        /// </summary>
        private void bbiNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (newClick != null)
                newClick(sender, e);
        }

        /// <summary>
        /// 申请号
        /// </summary>
        [System.ComponentModel.Description("获取或设置\"申请号\"的值")]
        [System.ComponentModel.Category("设置")]
        public string SQH {
            get {
                if (this.beiSQH.EditValue != null)
                    return this.beiSQH.EditValue.ToString();
                return "";
            }
            set {
                this.beiSQH.EditValue = value;
            }
        }

        private EventHandler selectClick;
        /// <summary>
        /// 当选择树节点后发生。
        /// </summary>
        [System.ComponentModel.Description("当点击新建后发生。")]
        [System.ComponentModel.Category("设置")]
        public event EventHandler SelectClick
        {
            add { selectClick += value; }
            remove { selectClick -= value; }
        }
        /// <summary>
        /// Here the sender is the tree and e is a TreeViewEventArgs whose Node is the newly
        /// selected node.
        /// </summary>
        private void tvFMList_AfterSelect(object sender, TreeViewEventArgs e) {
            if (selectClick != null)
                selectClick(sender, e);
        }
    } 
}
