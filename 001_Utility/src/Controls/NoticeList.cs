/*
 * Provides a panel of filter toolbars above a details-view ListView: an application-number combo
 * box, a notice-name text box, three application-type check items, an answered/unanswered toggle
 * and a search button. It filters nothing itself. Each toolbar interaction is forwarded as a
 * public event, and the editors' current values are exposed as properties. The host reads those
 * properties in its handlers, then fills the list through Lists. SetWholeControlsStatus locks or
 * unlocks every input at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Utility.Controls
{
    /// <summary>
    /// 用于选择通知书
    /// </summary>
    public partial class NoticeList : UserControl
    {
        public NoticeList()
        {
            InitializeComponent();
        }

        #region 外观界面

        /// <summary>
        /// The caption is switched before the event is raised, so handlers already see the new
        /// text. Checked gives "已答复" and unchecked gives "未答复".
        /// </summary>
        private void bciSFDF_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bciSFDF.Caption = bciSFDF.Checked ? "已答复" : "未答复";
            if (SFDFChanged != null) SFDFChanged(sender, e);
        }

        private void bciPTSQ_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (PTSQChanged != null) PTSQChanged(sender, e);
        }

        private void bciPCT_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (PCTChanged != null) PCTChanged(sender, e);
        }

        private void bciFSWX_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (FSWXChanged != null) FSWXChanged(sender, e);
        }

        /// <summary>
        /// The designer wires this to the ListView's Click event, not to a selection change, so
        /// diffTZSClick fires on each click on the list, even on the row already selected.
        /// </summary>
        private void lists_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (diffTZSClick != null) diffTZSClick(sender, e);
        }

        private void bbiSearchTZS_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SearchTZSClick != null) SearchTZSClick(sender, e);
        }

        #region 属性值

        /// <summary>
        /// These four flags read and write the check items directly and keep no copy, so a toolbar
        /// click and a property assignment change the same state. DefaultValue only tells the
        /// designer which value not to serialize.
        /// </summary>
        [Description("是否显示普通申请"), Category("设置"), DefaultValue(true)]
        public bool ShowPTSQ
        {
            get { return bciPTSQ.Checked; }
            set { bciPTSQ.Checked = value; }
        }

        [Description("是否显示PCT申请"), Category("设置"), DefaultValue(true)]
        public bool ShowPCT
        {
            get { return bciPCT.Checked; }
            set { bciPCT.Checked = value; }
        }

        /// <summary>
        /// The designer leaves bciFSWX disabled and unchecked, so users cannot toggle it until
        /// SetWholeControlsStatus(true) enables it.
        /// </summary>
        [Description("是否显示复审无效"), Category("设置"), DefaultValue(true)]
        public bool ShowFSWX
        {
            get { return bciFSWX.Checked; }
            set { bciFSWX.Checked = value; }
        }

        [Description("是否按下\"未答复\""), Category("设置"), DefaultValue(false)]
        public bool ShowSFDF
        {
            get { return bciSFDF.Checked; }
            set { bciSFDF.Checked = value; }
        }

        [Description("获得列表对象"), Category("设置")]
        public ListView Lists
        {
            get { return lists; }
        }

        [Description("设置或获得申请号列表"), Category("设置")]
        public string[] ListSQH
        {
            // With no items the getter returns null, not an empty array, so callers must check for
            // null before reading Length. Each item is converted with ToString.
            get
            {
                string[] value = null;
                int cnt = ricbSQH.Items.Count;
                if (cnt > 0) value = new string[cnt];

                for (int i = 0; i < cnt; i++)
                {
                    value[i] = ricbSQH.Items[i].ToString();
                }
                return value;
            }
            set
            {
                // The list is cleared first, so assigning null or an empty array leaves the combo
                // box with no items.
                ricbSQH.Items.Clear();
                if (value == null || value.Length <= 0) return;

                foreach (string s in value)
                {
                    ricbSQH.Items.Add(s);
                }
            }
        }

        [Description("获取或设置过滤\"通知书名称\"的值"), Category("设置")]
        public string FilterTZS
        {
            // A null EditValue reads back as "", so assigning null and then reading returns an
            // empty string.
            get
            {
                if (beiSearchTZS.EditValue != null)
                    return beiSearchTZS.EditValue.ToString();
                else
                    return "";
            }
            set
            {
                beiSearchTZS.EditValue = value;
            }
        }

        [Description("获取或设置\"申请号\"的值"), Category("设置")]
        public string ShenQingHao
        {
            get
            {
                if (beiSQH.EditValue != null)
                    return beiSQH.EditValue.ToString();
                else
                    return "";
            }
            set { beiSQH.EditValue = value; }
        }

        #endregion

        #region 事件


        [Description("当切换普通申请状态后发生。"), Category("设置")]
        public event EventHandler PTSQChanged;

        [Description("当切换PCT申请状态后发生。"), Category("设置")]
        public event EventHandler PCTChanged;

        [Description("当切换复审无效状态后发生。"), Category("设置")]
        public event EventHandler FSWXChanged;

        [Description("当切换是否答复状态后发生。"), Category("设置")]
        public event EventHandler SFDFChanged;

        [Description("当点击搜索通知书后发生。"), Category("设置")]
        public event EventHandler SearchTZSClick;

        [Description("当点击不同节点时发生。"), Category("设置")]
        public event EventHandler diffTZSClick;

        #endregion

        #endregion

        /// <summary>
        /// Passing false disables all seven bar items and the list together. Passing true enables
        /// them all, including bciFSWX.
        /// </summary>
        public void SetWholeControlsStatus(bool status)
        {
            bciPTSQ.Enabled = status;
            bciPCT.Enabled = status;
            bciFSWX.Enabled = status;
            beiSQH.Enabled = status;
            beiSearchTZS.Enabled = status;
            bciSFDF.Enabled = status;
            bbiSearchTZS.Enabled = status;

            lists.Enabled = status;
        }
    }
}
