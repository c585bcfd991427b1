/*
 * Shows a catalog tree in which the user ticks items, enters a classification rate as a percent
 * and chooses whether automatic classification runs, then applies that to the ticked items. Init
 * must run after construction to load the tree, hook the 项目来源 column and read the stored rate and
 * flag. WorkSpace must be set before 设置 is clicked. btnSet_Click gathers the checked items and
 * their direct children, passes them to FiveTubeAssistant to set and then classify, and leaves the
 * fbfx list's mementos in mtlist before closing. Cancel closes and leaves mtlist as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.工程量.Forms
{
    public partial class 五支杆窗体 : Form
    {
        /// <summary>
        /// Backing field for WorkSpace. btnSet_Click uses it for the progress message, the
        /// edit-check flag and hiding progress, and casts it to 清单定额造价Bll for the debug scope.
        /// Nothing in this form assigns it except the property setter.
        /// </summary>
        private IDocumentWorkspace workSpace;

        public IDocumentWorkspace WorkSpace
        {
            get { return workSpace; }
            set { workSpace = value; }
        }
        /// <summary>
        /// Starts as an empty list and is replaced only by btnSet_Click. A caller reading it after
        /// Cancel gets the empty list, or whatever the caller stored there itself.
        /// </summary>
        public List<IMemento> mtlist = new List<IMemento>();

        private IContainer components;
        private SplitContainer splitContainer1;
        private ListBox lstInfo;
        private SplitContainer splitContainer2;
        private CheckBox chkAll;
        private Label lblPersent;
        private Label lblRate;
        private TextBox txtRate;
        private Button btnCancel;
        private Button btnSet;
        /// <summary>
        /// btnSet_Click expects this tree's TreeListDataSource to be a GcCatalog, so Init has to
        /// load the tree before 设置 is used.
        /// </summary>
        private cxTreeList cxTlDetial;
        private DevExpress.XtraTreeList.Columns.TreeListColumn XZ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn MC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn BH;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FL;
        /// <summary>
        /// Init loads its state from the stored settings, and btnSet_Click passes that state to
        /// both FiveTubeAssistant calls.
        /// </summary>
        private CheckBox chkIsAutoFivePoleFl;

        /// <summary>
        /// Only builds the controls. The tree stays empty and the rate box blank until Init is
        /// called.
        /// </summary>
        public 五支杆窗体()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the tree and reads the stored rate and the auto-classification flag from the
        /// "五支杆专业分类系数设定" component of the catalog passed in.
        /// </summary>
        public void Init(GcCatalog fbfx)
        {
            // The list values "0", "1" and "2" must match the values DoGetNodeValue returns for
            // the 项目来源 column.
            ComListBoxItem[] tl1 ={
                                        new ComListBoxItem("执行标准","0"),
                                        new ComListBoxItem("工程实际","1"),
                                        new ComListBoxItem("按用户设置分类系数表","2")
                                    };
            this.cxTlDetial.SetSuperColumn("项目来源", tl1, 100);
            this.cxTlDetial.GetNodeValue += new GetNodeValueEventHandler(this.DoGetNodeValue);
            this.cxTlDetial.nullColumns = new string[] { "分类系数来源" };
            this.cxTlDetial.LoadTree(fbfx, true);
            // The "p" format shows the stored fraction as a percent, e.g. 0.05 becomes about "5.00
            // %" depending on culture. btnSet_Click divides the parsed number by 100 to get the
            // fraction back.
            this.txtRate.Text = fbfx.CalCatalog.GetRateFromFbfxSet(fbfx.CalCatalog.Components["五支杆专业分类系数设定"].Memento).ToString("p");
            this.chkIsAutoFivePoleFl.Checked = fbfx.CalCatalog.GetIsAutoFivePoleFenLeiFromFbfxSet(fbfx.CalCatalog.Components["五支杆专业分类系数设定"].Memento);
        }

        /// <summary>
        /// Supplies the 项目来源 cell for quota sub-items. The stored value is shifted by one against
        /// the list value: 1 becomes "0", 2 becomes "1", 3 becomes "2".
        /// </summary>
        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // Every other column keeps the value the tree supplied.
            if (e.Column.ColumnName == "项目来源")
            {
                // When sender is not a cxTreeList, the cell value is left unchanged.
                cxTreeList cxtl = sender as cxTreeList;
                if (cxtl != null)
                {
                    DefineItem item = cxtl.GetDataItem(e.Node) as DefineItem;
                    // Only quota sub-items get a value. Other rows keep whatever the tree
                    // supplied.
                    if (item.XiangMu.IsDe())
                    {
                        // Any value other than 1, 2 or 3 leaves e.Value untouched.
                        switch ((int)item.XiangMu.项目来源)
                        {
                            case 1:
                                e.Value = new ComListBoxItem("执行标准", "0");
                                break;
                            case 2:
                                e.Value = new ComListBoxItem("工程实际", "1");
                                break;
                            case 3:
                                e.Value = new ComListBoxItem("按用户设置分类系数表", "2");
                                break;
                        }
                    }
                }
            }
        }


        #region 界面事件

        #region XZ列显示checkbox标识项目类型
        /// <summary>
        /// Marks rows whose item has 设置五支杆分类 set by drawing one glyph in the row indicator.
        /// </summary>
        private void cxTlDetial_CustomDrawNodeIndicator(object sender, DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventArgs e)
        {
            // This handler tests the Tag as an XmItem, while the check-box and set handlers read
            // the same Tag as a DefineItem.
            if (e.Node.Tag is XmItem)
            {
                XmItem xmItem = e.Node.Tag as XmItem;
                if (xmItem.设置五支杆分类 == true)
                {
                    e.Appearance.DrawString(e.Cache, ((char)252).ToString(), e.Bounds);
                }
            }
        }
        #endregion

        #region chkAll_CheckedChanged

        /// <summary>
        /// Pushes the "all" state into every top-level node through that node's DefineItem.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only top-level nodes are visited. Each one's own DefineItem.CheckNode receives the
            // box state and that node, so any checking of child rows happens inside CheckNode.
            // Every top-level Tag is expected to be a DefineItem.
            for (int i = 0; i < cxTlDetial.Nodes.Count; i++)
            {
                DefineItem item = cxTlDetial.Nodes[i].Tag as DefineItem;
                item.CheckNode(chkAll.Checked, cxTlDetial.Nodes[i]);
            }
        }
        #endregion

        #region btnCancel_Click

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it. mtlist is not touched on this path.
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        /// <summary>
        /// Collects the checked items, adds their direct children, then applies the classification
        /// with the entered rate.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            this.workSpace.AlertMessage("正在进行自动计算分类，请稍后......");
            //取得设置五支杆分类的项目的Model集合
            List<XmItem> xmItemList = new List<XmItem>();
            // The same list goes by ref to every top-level node's GetCheckedXmModelByNode, so the
            // checked items of all branches end up in one list.
            foreach (TreeListNode xmNode in this.cxTlDetial.Nodes)
            {
                DefineItem item = xmNode.Tag as DefineItem;
                item.GetCheckedXmModelByNode(xmNode, ref xmItemList);
            }
            // Children go into a second list first. Adding them to xmItemList inside the foreach
            // over it would throw InvalidOperationException. Only one level of children is added,
            // and a child that was also checked appears twice.
            List<XmItem> xmItemList2 = new List<XmItem>();
            foreach (XmItem item in xmItemList)
            {
                if (item.XmItems != null && item.XmItems.Count > 0)
                {
                    foreach (XmItem item2 in item.XmItems)
                    {
                        xmItemList2.Add(item2);
                    }
                }
            }
            foreach (XmItem item3 in xmItemList2)
            {
                xmItemList.Add(item3);
            }
            // The fbfx list comes from the whole catalog behind the tree, not from the selection.
            // It goes to the first model call, and its mementos are read after both calls.
            FbfxList fbfxList = (this.cxTlDetial.TreeListDataSource as GcCatalog).GetFbfxList();
            

            // Both model calls run inside this debug scope. Setting the classification comes
            // before the automatic classification, which works on the items just set.
            using (new LifeCricleDebug("五支杆窗体中【btnSet_Click】设置五支杆分类", this.workSpace as 清单定额造价Bll))
            {
                // The percent text becomes a fraction here, e.g. "5" becomes 0.05.
                FiveTubeAssistant.设置五支杆分类(xmItemList, fbfxList, this.chkIsAutoFivePoleFl.Checked, (float)(txtRate.Text.ToFloat() / 100));
                FiveTubeAssistant.执行自动分类(xmItemList, this.chkIsAutoFivePoleFl.Checked);
            }
            // These two steps run after the debug scope has been disposed.
            this.workSpace.CheckEdit.OpenCheck = true;
            this.workSpace.HideProgress();
            // The memento list is taken after both calls, so it reflects the classified state.
            // Callers read it from mtlist.
            mtlist = fbfxList.CreateMementoList();
            // Close is called without setting DialogResult. For a form shown with ShowDialog,
            // WinForms then reports Cancel, the same result as the Cancel button.
            this.Close();
        }

        private void txtRate_Leave(object sender, EventArgs e)
        {
            this.txtRate.BackColor = GlobalStaticObj.Normal;
        }
        #endregion

        /// <summary>
        /// Designer layout: a hint list across the top, the tree filling the middle, and a fixed
        /// bottom strip with 全选, 自动分类, the rate box with its "%" label and the 设置 and 取消 buttons.
        /// AcceptButton and CancelButton map Enter to 设置 and Esc to 取消.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lstInfo = new System.Windows.Forms.ListBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.cxTlDetial = new RaldaZa.UIControl.cxTreeList();
            this.XZ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.MC = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.BH = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FL = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.chkIsAutoFivePoleFl = new System.Windows.Forms.CheckBox();
            this.lblRate = new System.Windows.Forms.Label();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.lblPersent = new System.Windows.Forms.Label();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.lstInfo);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(640, 480);
            this.splitContainer1.SplitterDistance = 60;
            // 
            // lstInfo
            // 
            this.lstInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstInfo.Items.AddRange(new object[] {
            "勾选需要设置五支杆分类的项目，输入分类系数后点击【设置】。",
            "选择“自动分类”时，所选清单下在五支杆编码范围内的定额一并设置。"});
            this.lstInfo.Name = "lstInfo";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.cxTlDetial);
            this.splitContainer2.Panel2.Controls.Add(this.chkAll);
            this.splitContainer2.Panel2.Controls.Add(this.chkIsAutoFivePoleFl);
            this.splitContainer2.Panel2.Controls.Add(this.lblRate);
            this.splitContainer2.Panel2.Controls.Add(this.txtRate);
            this.splitContainer2.Panel2.Controls.Add(this.lblPersent);
            this.splitContainer2.Panel2.Controls.Add(this.btnSet);
            this.splitContainer2.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer2.Size = new System.Drawing.Size(640, 416);
            this.splitContainer2.SplitterDistance = 370;
            // 
            // cxTlDetial
            // 
            this.cxTlDetial.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.XZ,
            this.MC,
            this.BH,
            this.FL});
            this.cxTlDetial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cxTlDetial.Name = "cxTlDetial";
            this.cxTlDetial.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2});
            this.cxTlDetial.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.cxTlDetial_CustomDrawNodeIndicator);
            // 
            // XZ
            // 
            this.XZ.Caption = "选择";
            this.XZ.ColumnEdit = this.repositoryItemCheckEdit1;
            this.XZ.FieldName = "XZ";
            this.XZ.Name = "XZ";
            this.XZ.Visible = true;
            this.XZ.VisibleIndex = 0;
            this.XZ.Width = 40;
            // 
            // MC
            // 
            this.MC.Caption = "名称";
            this.MC.FieldName = "MC";
            this.MC.Name = "MC";
            this.MC.Visible = true;
            this.MC.VisibleIndex = 1;
            this.MC.Width = 240;
            // 
            // BH
            // 
            this.BH.Caption = "编号";
            this.BH.FieldName = "BH";
            this.BH.Name = "BH";
            this.BH.Visible = true;
            this.BH.VisibleIndex = 2;
            this.BH.Width = 120;
            // 
            // FL
            // 
            this.FL.Caption = "分类系数来源";
            this.FL.ColumnEdit = this.repositoryItemCheckEdit2;
            this.FL.FieldName = "分类系数来源";
            this.FL.Name = "FL";
            this.FL.Visible = true;
            this.FL.VisibleIndex = 3;
            this.FL.Width = 100;
            // 
            // chkAll
            // 
            this.chkAll.Location = new System.Drawing.Point(12, 12);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(60, 20);
            this.chkAll.Text = "全选";
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // chkIsAutoFivePoleFl
            // 
            this.chkIsAutoFivePoleFl.Location = new System.Drawing.Point(80, 12);
            this.chkIsAutoFivePoleFl.Name = "chkIsAutoFivePoleFl";
            this.chkIsAutoFivePoleFl.Size = new System.Drawing.Size(90, 20);
            this.chkIsAutoFivePoleFl.Text = "自动分类";
            // 
            // lblRate
            // 
            this.lblRate.Location = new System.Drawing.Point(180, 14);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(70, 18);
            this.lblRate.Text = "分类系数：";
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(250, 11);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(80, 21);
            this.txtRate.Leave += new System.EventHandler(this.txtRate_Leave);
            // 
            // lblPersent
            // 
            this.lblPersent.Location = new System.Drawing.Point(332, 14);
            this.lblPersent.Name = "lblPersent";
            this.lblPersent.Size = new System.Drawing.Size(20, 18);
            this.lblPersent.Text = "%";
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(460, 8);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 26);
            this.btnSet.Text = "设置";
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(545, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // 五支杆窗体
            // 
            this.AcceptButton = this.btnSet;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.splitContainer1);
            this.Name = "五支杆窗体";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "五支杆分类设置";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
