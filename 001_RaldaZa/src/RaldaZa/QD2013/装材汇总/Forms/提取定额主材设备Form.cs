/*
 * Shows sub-projects in a tree with a tick per row and, on confirm, gathers price items for the
 * caller in DataItems. Confirm takes the items of ticked sub-projects as DataItems. Then, for each
 * ticked sub-project with a main-material file, it fetches the detail items, unticks the
 * sub-project, labels each item from CJLB and ZCBH, zeroes prices per the radio groups and strips
 * rows flagged DEL "1". ToggleQzgcl and the check handler share the checkLock counter, and each
 * skips its work while the other holds it. The tree reads QZGCL through a callback that can force
 * a tick from markers in ZpsClList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using System.ComponentModel;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.装材汇总.Forms
{
    /// <summary>
    /// Lets the user tick sub-projects and collects their price items, zeroing main-material and
    /// equipment prices as the radio options say. Workspace must be set before Init, since binding
    /// reads XmList through it.
    /// </summary>
    public class 提取定额主材设备Form : Form
    {
        public 提取定额主材设备Form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives access to XmList, ZpsClList and the document model used on confirm. It is read
        /// each time the tree asks for a QZGCL value, so it must stay set while the form is shown.
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            get;
            set;
        }

        /// <summary>
        /// Not cached: every access goes through Workspace.DocumentModel.
        /// </summary>
        private XmList XmList
        {
            get { return Workspace.DocumentModel.XmList; }
        }

        /// <summary>
        /// Enumerates the model's ZpsClList into a new List on every access, so DoGetNodeValueEvent
        /// builds one such list per QZGCL value it supplies.
        /// </summary>
        private List<ZpsClItem> ZpsClList
        {
            get { return Workspace.DocumentModel.ZpsClList.ToList(); }
        }

        /// <summary>
        /// An auto-property that is null until assigned. button1_Click fills it before setting
        /// DialogResult to OK.
        /// </summary>
        public List<HLItem> DataItems
        {
            get;
            set;
        }

        /// <summary>
        /// 0 for 不提取主材, 1 for the tax-exclusive purchase price, 2 for the remaining option.
        /// button1_Click zeroes prices only for 0 and 1.
        /// </summary>
        public int ZcSelIdx
        {
            get
            {
                // The buttons are tested in this order, so if no button in the group is checked
                // the result is 2.
                if (this.rdbtnDelZc.Checked)
                {
                    return 0x0;
                }
                if (this.rdbtnKepZcDj.Checked)
                {
                    return 0x1;
                }
                return 0x2;
            }
        }

        /// <summary>
        /// Maps the equipment group the same way: 0 for rdbtnDelSb, 1 for rdbtnKepSbDj, and 2
        /// otherwise, including when none is checked.
        /// </summary>
        public int SbSelIdx
        {
            get
            {
                if (this.rdbtnDelSb.Checked)
                {
                    return 0x0;
                }
                if (this.rdbtnKepSbDj.Checked)
                {
                    return 0x1;
                }
                return 0x2;
            }
        }

        /// <summary>
        /// Fonts are set first and the tree is bound second. The QZGCL value handler is attached
        /// only in the binding step, so the tree has no data or handler before Init runs.
        /// </summary>
        public void Init()
        {
            // Resets the re-entry counter so the check handlers start out active.
            checkLock = 0x0;
            this.SetFormFontStyle();
            this.BindData();
        }
        /// <summary>
        /// Flips QZGCL while checkLock is raised, so tlItems_AfterCheckNode does nothing during the
        /// change.
        /// </summary>
        private void ToggleQzgcl(XmItem xm)
        {
            // If checkLock is already raised, as it is while tlItems_AfterCheckNode runs, the flip
            // is skipped and QZGCL keeps its value.
            if (checkLock <= 0x0)
            {
                try
                {
                    checkLock++;
                    xm.QZGCL = !xm.QZGCL;
                }
                finally
                {
                    checkLock--;
                }
            }
        }
        
        private void BindData()
        {
            // The tree asks this handler for cell values by node id and property name. Rows are
            // nested through the ParentID field set in InitializeComponent.
            this.tlItems.DoGetNodeValueEvent += new GetNodeValueEventHandler(this.DoGetNodeValueEvent);
            this.tlItems.DataSource = this.XmList;
        }

        /// <summary>
        /// Supplies the QZGCL cell value, finding the row by its ID field.
        /// </summary>
        private void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {
            // Assumes every requested id belongs to a node bound to an XmItem.
            TreeListNode node = this.tlItems.FindNodeByFieldValue("ID", e.Id);
            XmItem xmItem = (node.TreeList.GetDataRecordByNode(node) as XmItem);
            // Only QZGCL is supplied here. Requests for any other property leave e.Value as it
            // came in.
            if (e.PropName == "QZGCL")
            {
                e.Value = xmItem.QZGCL;
                // An item that 运距设置Form marked with YSLB "导出文件\t" (tab included) forces the
                // sub-project to ticked. This writes to the model, not only to the display.
                if (this.ZpsClList.Where(delegate(ZpsClItem x)
                {
                    // Xh of a ZpsClItem is compared with the sub-project's ID, so a single marked
                    // row is enough to force the tick.
                    return (x.Xh == xmItem.ID) && (x.YSLB == "导出文件\t");
                }).Count() > 0)
                {
                    xmItem.QZGCL = true;
                }
                // Set again after the marker check so that a forced tick is the value the tree
                // receives.
                e.Value = xmItem.QZGCL;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Each sub-project may be added only once. A duplicate XmItem in XmList would make Add
            // throw.
            dictionary = new Dictionary<XmItem, List<HLItem>>();
            // DataItems and datas are the same list, so the RemoveAll below also shrinks
            // DataItems.
            List<HLItem> datas = this.XmList.GetQZGCL(true).GetHLItems(false);
            this.DataItems = datas;
            foreach (XmItem xm in this.XmList)
            {
                // Only sub-projects with ZCMXLB "2" or empty that are ticked and have a
                // main-material file name are processed. Any other ZCMXLB, such as "1", fetches
                // nothing.
                if ((((xm.ZCMXLB == "2") || (xm.ZCMXLB == "")) && (xm.QZGCL && (xm.HZSBZCFileName != ""))))
                {
                    
                    if (xm.QZGCL && (xm.HZSBZCFileName != ""))
                    {
                        dictionary.Add(xm, Workspace.DocumentModel.GetMxItems(xm));
                        // QZGCL is true in this branch, so the toggle clears it after the items
                        // were fetched.
                        this.ToggleQzgcl(xm);
                        foreach (HLItem item in dictionary[xm])
                        {
                            // MXYSLB is set from CJLB and ZCBH. A code not listed here keeps
                            // whatever MXYSLB the item already had.
                            if (item.CJLB == "1")
                            {
                                if(item.ZCBH == "1") // 材料
                                {
                                    item.MXYSLB = "材料";
                                }

                                if (item.ZCBH == "2" || item.ZCBH == "3" ) // 主材
                                {
                                    item.MXYSLB = "主材";
                                }

                                if (item.ZCBH == "9") // 设备
                                {
                                    item.MXYSLB = "设备";
                                }
                            }
                            else if (item.CJLB == "")
                            {

                                // Reached only for an empty CJLB. Any CJLB other than "1" or empty
                                // skips labelling, and the zeroing below then tests the item's old
                                // MXYSLB.
                                if (item.ZCBH == "29") // 基价
                                {
                                    item.MXYSLB = "基价";
                                }

                                if (item.ZCBH == "50") // 人工
                                {
                                    item.MXYSLB = "人工";
                                }

                                if (item.ZCBH == "51") // 机械
                                {
                                    item.MXYSLB = "机械";
                                }

                                if (item.ZCBH == "99") // 管理费
                                {
                                    item.MXYSLB = "管理费";
                                }
                            }

                            // Option 0 zeroes the unit prices and totals of every main material.
                            if (item.MXYSLB == "主材" && this.ZcSelIdx == 0)
                            {
                                // Example: a 主材 item with ZCBH "2" ends here with ZHDJ, ZHHJ, DJ
                                // and HJ all 0 under option 0. Under option 1 it keeps all four,
                                // since only ZCBH "3" has its totals cleared.
                                item.ZHDJ = 0M;
                                item.ZHHJ = 0M;
                                item.DJ = 0;
                                item.HJ = 0;
                            }

                            // Option 1 keeps unit prices and zeroes only totals. For main
                            // materials this applies only where ZCBH is "3". Option 2 leaves
                            // prices as fetched.
                            if (((item.MXYSLB == "主材") && (this.ZcSelIdx == 1)) && (item.ZCBH == "3"))
                            {
                                 item.ZHHJ = 0M;
                                item.HJ = 0;
                            }

                            if (item.MXYSLB == "设备" && this.SbSelIdx == 0)
                            {
                                item.ZHDJ = 0M;
                                item.ZHHJ = 0M;
                                item.DJ = 0;
                                item.HJ = 0;
                            }

                            // Unlike main materials, option 1 clears the totals of every equipment
                            // item whatever its ZCBH.
                            if ((item.MXYSLB == "设备") && (this.SbSelIdx == 1))
                            {
                                item.ZHHJ = 0.00M;
                                item.HJ = 0.00;
                            }

                        }
                        // Drops rows flagged DEL "1". It runs once per processed sub-project, on
                        // the same list.
                        datas.RemoveAll(delegate (HLItem h) { return (h.DEL == "1"); });
                    }
                }
            }
            // Setting DialogResult on a modal form closes it, and the caller can then read
            // DataItems.
            this.DialogResult = DialogResult.OK;
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        { 
            // Runs the same confirm path as the 确 定 button, including its DialogResult. toolStrip1
            // is created with Visible false.
            button1.PerformClick();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // The child dialog gets this form's Workspace, so the loop below reads HZSBZC from the
            // same XmList the child worked on.
            传递主材汇总材料设备Form form = new 传递主材汇总材料设备Form();
            form.Workspace = Workspace;
            if (form.ShowDialog() == DialogResult.OK)
            {
                foreach(XmItem info in  Workspace.DocumentModel.XmList)
                {
                    if (info.HZSBZC == "1")
                    {
                        // Sub-projects that came back flagged HZSBZC "1" are ticked, then the tree
                        // is reloaded to show it.
                        info.QZGCL = true;
                    }
                }
                this.tlItems.RefreshDataSource();
       
            }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Closes the modal form without running the confirm path, so DataItems is left as it
            // was.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Re-entry counter shared by ToggleQzgcl and tlItems_AfterCheckNode. While it is above
        /// zero, check handling is skipped.
        /// </summary>
        int checkLock = 0;
        private void tlItems_AfterCheckNode(object sender, NodeEventArgs e)
        {
            if (checkLock <= 0)
            {
                try
                {
                    checkLock++;
                    // Works on the siblings of the checked node, through its first parent.
                    List<XmItem> items = (e.Node.TreeList.GetDataRecordByNode(e.Node) as XmItem).ParentXm.XmItems.Cast<XmItem>().ToList();
                    // num is checked siblings minus unchecked ones. With 2 ticked and 1 not, num
                    // is 1 and the parent is ticked. With 1 ticked and 2 not, num is -1 and the
                    // parent is cleared.
                    int num = 0;
                    foreach (XmItem info in items)
                    {
                        if (info.QZGCL)
                        {
                            num++;
                        }
                        else
                        {
                            num--;
                        }
                    }
                    if (Math.Abs(num) < 2)
                    {
                        (e.Node.TreeList.GetDataRecordByNode(e.Node) as XmItem).ParentXm.QZGCL = num > -1;
                    }
                    else
                    {
                        (e.Node.TreeList.GetDataRecordByNode(e.Node) as XmItem).ParentXm.QZGCL = checkLock > -1;
                    }
                    // Reload and repaint so the parent's new check state shows.
                    tlItems.RefreshDataSource();
                    tlItems.InvalidateObjectInfo();
                    tlItems.Refresh();
                }
                finally
                {
                    checkLock--;
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            // The designer also gives button2 DialogResult Cancel, so a click closes the modal
            // form through that setting as well.
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The tree fills panel1 and nests nodes by ParentID. The 是否有主材 and 是否有设备
        /// columns both show HZSBZC. 取费类型 gets no VisibleIndex, so it is not shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(提取定额主材设备Form));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tlItems = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.QZGCL = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn32 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn22 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.cmbGyfs1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.grpbSbSet = new System.Windows.Forms.GroupBox();
            this.rdbtnDelSb = new System.Windows.Forms.RadioButton();
            this.rdbtnKepSbDj = new System.Windows.Forms.RadioButton();
            this.rdbtnSbDj0 = new System.Windows.Forms.RadioButton();
            this.grpbZcSet = new System.Windows.Forms.GroupBox();
            this.rdbtnDelZc = new System.Windows.Forms.RadioButton();
            this.rdbtnKepZcDj = new System.Windows.Forms.RadioButton();
            this.rdbtnZcDj0 = new System.Windows.Forms.RadioButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QZGCL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGyfs1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.grpbSbSet.SuspendLayout();
            this.grpbZcSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.tlItems);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(507, 544);
            this.panel1.TabIndex = 1;
            // 
            // tlItems
            // 
            this.tlItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn32,
            this.treeListColumn11,
            this.treeListColumn13,
            this.treeListColumn22});
            this.tlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlItems.Location = new System.Drawing.Point(0, 0);
            this.tlItems.Name = "tlItems";
            this.tlItems.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.tlItems.OptionsMenu.EnableColumnMenu = false;
            this.tlItems.OptionsMenu.EnableFooterMenu = false;
            this.tlItems.ParentFieldName = "ParentID";
            this.tlItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPopupContainerEdit1,
            this.QZGCL,
            this.repositoryItemCheckEdit1,
            this.repositoryItemComboBox1,
            this.cmbGyfs1});
            this.tlItems.Size = new System.Drawing.Size(507, 544);
            this.tlItems.TabIndex = 1;
            this.tlItems.TreeLevelWidth = 20;
            this.tlItems.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tlItems_AfterCheckNode);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "工程名称";
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowFocus = false;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 242;
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.AutoHeight = false;
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            // 
            // QZGCL
            // 
            this.QZGCL.AutoHeight = false;
            this.QZGCL.Name = "QZGCL";
            this.QZGCL.ValueChecked = ((object)(resources.GetObject("resource")));
            this.QZGCL.ValueUnchecked = ((object)(resources.GetObject("resource1")));
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Caption = "是否有主材";
            this.treeListColumn7.FieldName = "HZSBZC";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.OptionsColumn.AllowEdit = false;
            this.treeListColumn7.OptionsColumn.AllowFocus = false;
            this.treeListColumn7.VisibleIndex = 1;
            this.treeListColumn7.Width = 115;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Caption = "是否有设备";
            this.treeListColumn8.FieldName = "HZSBZC";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.OptionsColumn.AllowEdit = false;
            this.treeListColumn8.OptionsColumn.AllowFocus = false;
            this.treeListColumn8.VisibleIndex = 2;
            this.treeListColumn8.Width = 110;
            // 
            // treeListColumn9
            // 
            this.treeListColumn9.Caption = "对应组价文件";
            this.treeListColumn9.FieldName = "NormName";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.OptionsColumn.AllowEdit = false;
            this.treeListColumn9.OptionsColumn.AllowFocus = false;
            this.treeListColumn9.VisibleIndex = 3;
            this.treeListColumn9.Width = 162;
            // 
            // treeListColumn32
            // 
            this.treeListColumn32.Caption = "对应主材设备文件";
            this.treeListColumn32.FieldName = "HZSBZCFileName";
            this.treeListColumn32.Name = "treeListColumn32";
            this.treeListColumn32.OptionsColumn.AllowEdit = false;
            this.treeListColumn32.OptionsColumn.AllowFocus = false;
            this.treeListColumn32.VisibleIndex = 4;
            this.treeListColumn32.Width = 190;
            // 
            // treeListColumn11
            // 
            this.treeListColumn11.Caption = "是否提取";
            this.treeListColumn11.ColumnEdit = this.repositoryItemCheckEdit1;
            this.treeListColumn11.FieldName = "QZGCL";
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.OptionsColumn.AllowEdit = false;
            this.treeListColumn11.OptionsColumn.AllowFocus = false;
            this.treeListColumn11.VisibleIndex = 5;
            this.treeListColumn11.Width = 114;
            // 
            // treeListColumn13
            // 
            this.treeListColumn13.Caption = "取费类型";
            this.treeListColumn13.FieldName = "QFLD";
            this.treeListColumn13.Name = "treeListColumn13";
            this.treeListColumn13.OptionsColumn.AllowEdit = false;
            this.treeListColumn13.OptionsColumn.AllowFocus = false;
            // 
            // treeListColumn22
            // 
            this.treeListColumn22.Caption = "管 理 费";
            this.treeListColumn22.FieldName = "GLFJRGZZC";
            this.treeListColumn22.MinWidth = 100;
            this.treeListColumn22.Name = "treeListColumn22";
            this.treeListColumn22.OptionsColumn.AllowEdit = false;
            this.treeListColumn22.OptionsColumn.AllowFocus = false;
            this.treeListColumn22.VisibleIndex = 6;
            this.treeListColumn22.Width = 225;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.Sorted = true;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // cmbGyfs1
            // 
            this.cmbGyfs1.AutoHeight = false;
            this.cmbGyfs1.Name = "cmbGyfs1";
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(793, 560);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(86, 25);
            this.button2.TabIndex = 3;
            this.button2.Text = "取 消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(686, 560);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 25);
            this.button1.TabIndex = 2;
            this.button1.Text = "确 定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(23, 23);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton4,
            this.toolStripButton3,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 29);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.toolStripButton4.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.toolStripButton4.Image = global::RaldaZa.QD2013.WorkSpace.Properties.Resources.Save_32x32;
            this.toolStripButton4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripButton4.Size = new System.Drawing.Size(88, 27);
            this.toolStripButton4.Text = "提取定额";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.toolStripButton3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.toolStripButton3.Image = global::RaldaZa.QD2013.WorkSpace.Properties.Resources.LoadFrom_32x32;
            this.toolStripButton3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripButton3.Size = new System.Drawing.Size(112, 27);
            this.toolStripButton3.Text = "传递主材管材";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // grpbSbSet
            // 
            this.grpbSbSet.AutoSize = true;
            this.grpbSbSet.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.grpbSbSet.Controls.Add(this.rdbtnDelSb);
            this.grpbSbSet.Controls.Add(this.rdbtnKepSbDj);
            this.grpbSbSet.Controls.Add(this.rdbtnSbDj0);
            this.grpbSbSet.Location = new System.Drawing.Point(551, 191);
            this.grpbSbSet.Name = "grpbSbSet";
            this.grpbSbSet.Size = new System.Drawing.Size(167, 120);
            this.grpbSbSet.TabIndex = 5;
            this.grpbSbSet.TabStop = false;
            this.grpbSbSet.Text = "设备单价执行设置";
            // 
            // rdbtnDelSb
            // 
            this.rdbtnDelSb.AutoSize = true;
            this.rdbtnDelSb.Location = new System.Drawing.Point(6, 84);
            this.rdbtnDelSb.Name = "rdbtnDelSb";
            this.rdbtnDelSb.Size = new System.Drawing.Size(95, 16);
            this.rdbtnDelSb.TabIndex = 0;
            this.rdbtnDelSb.TabStop = true;
            this.rdbtnDelSb.Text = "不提取设备";
            this.rdbtnDelSb.UseVisualStyleBackColor = true;
            // 
            // rdbtnKepSbDj
            // 
            this.rdbtnKepSbDj.AutoSize = true;
            this.rdbtnKepSbDj.Location = new System.Drawing.Point(6, 18);
            this.rdbtnKepSbDj.Name = "rdbtnKepSbDj";
            this.rdbtnKepSbDj.Size = new System.Drawing.Size(131, 16);
            this.rdbtnKepSbDj.TabIndex = 0;
            this.rdbtnKepSbDj.TabStop = true;
            this.rdbtnKepSbDj.Text = "设备不含税进货价";
            this.rdbtnKepSbDj.UseVisualStyleBackColor = true;
            // 
            // rdbtnSbDj0
            // 
            this.rdbtnSbDj0.AutoSize = true;
            this.rdbtnSbDj0.Location = new System.Drawing.Point(6, 51);
            this.rdbtnSbDj0.Name = "rdbtnSbDj0";
            this.rdbtnSbDj0.Size = new System.Drawing.Size(143, 16);
            this.rdbtnSbDj0.TabIndex = 1;
            this.rdbtnSbDj0.TabStop = true;
            this.rdbtnSbDj0.Text = "设备单价暂时设置为0";
            this.rdbtnSbDj0.UseVisualStyleBackColor = true;
            // 
            // grpbZcSet
            // 
            this.grpbZcSet.Controls.Add(this.rdbtnDelZc);
            this.grpbZcSet.Controls.Add(this.rdbtnKepZcDj);
            this.grpbZcSet.Controls.Add(this.rdbtnZcDj0);
            this.grpbZcSet.Location = new System.Drawing.Point(551, 45);
            this.grpbZcSet.Name = "grpbZcSet";
            this.grpbZcSet.Size = new System.Drawing.Size(167, 120);
            this.grpbZcSet.TabIndex = 4;
            this.grpbZcSet.TabStop = false;
            this.grpbZcSet.Text = "主材单价执行设置";
            // 
            // rdbtnDelZc
            // 
            this.rdbtnDelZc.AutoSize = true;
            this.rdbtnDelZc.Location = new System.Drawing.Point(6, 84);
            this.rdbtnDelZc.Name = "rdbtnDelZc";
            this.rdbtnDelZc.Size = new System.Drawing.Size(95, 16);
            this.rdbtnDelZc.TabIndex = 0;
            this.rdbtnDelZc.TabStop = true;
            this.rdbtnDelZc.Text = "不提取主材";
            this.rdbtnDelZc.UseVisualStyleBackColor = true;
            // 
            // rdbtnKepZcDj
            // 
            this.rdbtnKepZcDj.AutoSize = true;
            this.rdbtnKepZcDj.Location = new System.Drawing.Point(6, 18);
            this.rdbtnKepZcDj.Name = "rdbtnKepZcDj";
            this.rdbtnKepZcDj.Size = new System.Drawing.Size(131, 16);
            this.rdbtnKepZcDj.TabIndex = 0;
            this.rdbtnKepZcDj.TabStop = true;
            this.rdbtnKepZcDj.Text = "主材不含税进货价";
            this.rdbtnKepZcDj.UseVisualStyleBackColor = true;
            // 
            // rdbtnZcDj0
            // 
            this.rdbtnZcDj0.AutoSize = true;
            this.rdbtnZcDj0.Location = new System.Drawing.Point(6, 51);
            this.rdbtnZcDj0.Name = "rdbtnZcDj0";
            this.rdbtnZcDj0.Size = new System.Drawing.Size(143, 16);
            this.rdbtnZcDj0.TabIndex = 1;
            this.rdbtnZcDj0.TabStop = true;
            this.rdbtnZcDj0.Text = "主材单价暂时设置为0";
            this.rdbtnZcDj0.UseVisualStyleBackColor = true;
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Margin = new System.Windows.Forms.Padding(0, 1, 100, 2);
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripButton2.Size = new System.Drawing.Size(80, 24);
            this.toolStripButton2.Text = "退 出";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // 提取定额主材设备Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 594);
            this.Controls.Add(this.grpbZcSet);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grpbSbSet);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.toolStrip1);
            this.MinimumSize = new System.Drawing.Size(765, 596);
            this.Name = "提取定额主材设备Form";
            this.Text = "提取定额[主材与设备]";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QZGCL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGyfs1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.grpbSbSet.ResumeLayout(false);
            this.grpbSbSet.PerformLayout();
            this.grpbZcSet.ResumeLayout(false);
            this.grpbZcSet.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Rebuilt on each confirm. It maps each processed sub-project to the detail items
        /// GetMxItems returned, which are then relabelled and re-priced in place.
        /// </summary>
        private Dictionary<XmItem, List<HLItem>> dictionary;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Raises DoGetNodeValueEvent, handled by the method of the same name, and AfterCheckNode,
        /// handled by tlItems_AfterCheckNode.
        /// </summary>
        private RaldaZa.UIControl.cxTreeList tlItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        /// <summary>
        /// A check editor named like the QZGCL property, with checked and unchecked values read
        /// from resources. The 是否提取 column edits with repositoryItemCheckEdit1 instead.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit QZGCL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn32;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn22;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Holds the 提取定额, 传递主材管材 and 退 出 buttons.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.GroupBox grpbSbSet;
        /// <summary>
        /// rdbtnSbDj0 is not tested in SbSelIdx; choosing it yields 2 by falling through.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbtnDelSb;
        private System.Windows.Forms.RadioButton rdbtnKepSbDj;
        private System.Windows.Forms.RadioButton rdbtnSbDj0;
        private System.Windows.Forms.GroupBox grpbZcSet;
        /// <summary>
        /// rdbtnZcDj0 is not tested in ZcSelIdx; choosing it yields 2 by falling through.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbtnDelZc;
        private System.Windows.Forms.RadioButton rdbtnKepZcDj;
        private System.Windows.Forms.RadioButton rdbtnZcDj0;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbGyfs1;

        /// <summary>
        /// The window's font: the tree's rows in the font of the window (宋体 9, as its designer sets the
        /// tool bar in 宋体).
        /// </summary>
        private void SetFormFontStyle()
        {
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.tlItems.Font = this.Font;
        }
    }
}
