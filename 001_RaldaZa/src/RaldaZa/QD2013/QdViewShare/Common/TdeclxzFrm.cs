/*
 * Shows a dialog with three checkable lists, one on each tab (系数, 含量, 主材), whose columns read each
 * row's CLMC, MatBH and HL. Confirming copies every ticked OptionalContent into OptionalLst and
 * ends with DialogResult.OK. Cancelling ends with DialogResult.Cancel. 全选 and 全清 tick or clear
 * every row on the tab in front. Through ICombineInterface, a host window can drive the same
 * steps.
 */
using System;
using DevExpress.Spreadsheet;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;


using RaldaZa.QD2013;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.BaseNavigation;

using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model.DataCenter;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.QdViewShare.CombineForm;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    public class TdeclxzFrm : Form, ICombineInterface
    {
        RationNavigationManager rationNavigationManager = null;
        readonly DataRowCollection datarows = null;
        /// <summary>
        /// 可选内容枚举数组
        /// </summary>
        public List<OptionalContent> OptionalLst;

        String XmName = "";
        XmItem MJxm;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private System.Windows.Forms.Button button1;
        private BrightIdeasSoftware.ObjectListView objectListView1;
        private BrightIdeasSoftware.ObjectListView objectListView2;
        private BrightIdeasSoftware.ObjectListView objectListView3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

        public TdeclxzFrm()
        {
            InitializeComponent();
        }

        public string ActionName { get; set; }

        /// <summary>
        /// Prepares the form for the combined window: the chosen contents start empty and the
        /// caption is the action's name.
        /// </summary>
        public void CombineFormInit()
        {
            OptionalLst = new List<OptionalContent>();
            // The caption is copied from ActionName only here, so ActionName must be set before
            // this call.
            this.Text = ActionName;
        }

        /// <summary>
        /// Applies the form's action: the contents ticked in the three lists are left in OptionalLst
        /// and the form closes with OK.
        /// </summary>
        public void DoAction()
        {
            // A new list is built on every call, so calling DoAction twice does not duplicate
            // entries. Rows come from list 1, then 2, then 3.
            OptionalLst = new List<OptionalContent>();
            foreach (BrightIdeasSoftware.ObjectListView list in new[] { objectListView1, objectListView2, objectListView3 })
            {
                foreach (BrightIdeasSoftware.OLVListItem item in list.CheckedItems)
                {
                    OptionalContent content = item.RowObject as OptionalContent;
                    if (content != null)
                        OptionalLst.Add(content);
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DoAction();
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // OptionalLst keeps what it held before, which is null if neither CombineFormInit nor
            // DoAction has run.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// An empty list is left unchanged.
        /// </summary>
        private static void CheckAll(BrightIdeasSoftware.ObjectListView list, bool check)
        {
            foreach (ListViewItem item in list.Items)
                item.Checked = check;
        }

        /// <summary>
        /// All three lists are built in one loop, so they share columns and settings. Page i holds
        /// lists[i], which lets the 全选/全清 lambdas index the captured array by SelectedTabPageIndex.
        /// panel1 (Fill) is added before panel2 (Bottom), so the 40-pixel button strip docks first
        /// and the tabs take the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.objectListView1 = new BrightIdeasSoftware.ObjectListView();
            this.objectListView2 = new BrightIdeasSoftware.ObjectListView();
            this.objectListView3 = new BrightIdeasSoftware.ObjectListView();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            string[] captions = { "系数", "含量", "主材" };
            BrightIdeasSoftware.ObjectListView[] lists = { objectListView1, objectListView2, objectListView3 };
            for (int i = 0; i < lists.Length; i++)
            {
                lists[i].Name = "objectListView" + (i + 1);
                lists[i].CheckBoxes = true;
                lists[i].FullRowSelect = true;
                lists[i].View = System.Windows.Forms.View.Details;
                lists[i].Dock = DockStyle.Fill;
                lists[i].Columns.Add(new BrightIdeasSoftware.OLVColumn { Text = "名称", AspectName = "CLMC", Width = 160 });
                lists[i].Columns.Add(new BrightIdeasSoftware.OLVColumn { Text = "编号", AspectName = "MatBH", Width = 100 });
                lists[i].Columns.Add(new BrightIdeasSoftware.OLVColumn { Text = "含量", AspectName = "HL", Width = 80 });
                DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage { Text = captions[i] };
                page.Controls.Add(lists[i]);
                this.xtraTabControl1.TabPages.Add(page);
            }
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.xtraTabControl1);
            this.button1.Name = "button1";
            this.button1.Text = "确定";
            this.button1.Location = new System.Drawing.Point(220, 8);
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Name = "button2";
            this.button2.Text = "取消";
            this.button2.Location = new System.Drawing.Point(301, 8);
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button3.Name = "button3";
            this.button3.Text = "全选";
            this.button3.Location = new System.Drawing.Point(8, 8);
            this.button3.Click += (sender, e) => CheckAll(lists[this.xtraTabControl1.SelectedTabPageIndex], true);
            this.button4.Name = "button4";
            this.button4.Text = "全清";
            this.button4.Location = new System.Drawing.Point(89, 8);
            this.button4.Click += (sender, e) => CheckAll(lists[this.xtraTabControl1.SelectedTabPageIndex], false);
            this.panel2.Name = "panel2";
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 40;
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.button4);
            this.ClientSize = new System.Drawing.Size(384, 320);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "TdeclxzFrm";
            this.Text = "替代材料选择";
            this.ResumeLayout(false);
        }
    }
}
