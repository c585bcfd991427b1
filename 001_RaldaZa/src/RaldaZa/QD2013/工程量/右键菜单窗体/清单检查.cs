/*
 * Runs a single shared check window over bill items. Search picks a scope from the radio buttons
 * and resolves a catalog from ParentView.CurGcCatalog or the document. FilterList then walks that
 * catalog and keeps each item for which every ticked check in FilterXm holds, stores the result in
 * _checkXmItems and binds it to tlXmList. Most paths end by refreshing the workspace content.
 * Search sets doAction true and closing sets it false. WorkSpace and ParentView must be set before
 * searching, since every scope reads them. Double-clicking a result row moves the workspace focus
 * to that item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.BillQuantity;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    public partial class 清单检查 : Form
    {
        /// <summary>
        /// Single shared window. GetInstance rebuilds it when it is null or disposed, and
        /// FormClosed clears it, so the next call always builds a new one.
        /// </summary>
        private static 清单检查 _Form;
        /// <summary>
        /// Source of EngModel and Document for every scope and of the UpdateContentData refresh. It
        /// is set only through WorkSpace.
        /// </summary>
        private IDocumentWorkspace workspace;
        /// <summary>
        /// Its CurGcCatalog is the starting point for every scope except 整个工程.
        /// </summary>
        private BillQuantityForm mParentView;
        /// <summary>
        /// 静态方法得到的value值下的相同编号的清单集合
        /// </summary>
        private Dictionary<string, object> _sameBhList;
        /// <summary>
        /// Result list bound to tlXmList. FilterList either recreates it or extends it, and the
        /// 单项工程 fallback replaces it with dxg.CheckContainer.
        /// </summary>
        private List<XmItem> _checkXmItems;

        /// <summary>
        /// True from the first Search until the window starts closing. It is exposed through
        /// DoAction.
        /// </summary>
        private bool doAction;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Button button1;
        private GroupBox groupBox2;
        private CheckBox checkBoxDJ;
        private CheckBox checkBoxGCL;
        private CheckBox checkBoxDW;
        private CheckBox checkBoxTZ;
        private CheckBox checkBoxBH;
        private GroupBox groupBox1;
        private CheckBox checkBoxCS;
        private CheckBox checkBoxFB;
        private Label label1;
        private RadioButton radioButtonFXGC;
        private RadioButton radioButtonDWGC;
        private RadioButton radioButtonDXGC;
        private RadioButton radioButtonZGC;
        private GroupBox groupBox3;
        private cxTreeList tlXmList;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private Button button3;
        private Button button2;
        private CheckBox checkBoxBHEmpty;

        public 清单检查()
        {
            InitializeComponent();
            // Hooked in the constructor, so the grid can render before Init or any search.
            tlXmList.GetNodeValue = DoGetNodeValue;
        }

        /// <summary>
        /// Only a newly built instance gets its Owner set. Its WorkSpace and ParentView start null
        /// and must be assigned again before Search.
        /// </summary>
        public static 清单检查 GetInstance()
        {
            if (清单检查._Form == null || 清单检查._Form.IsDisposed)
            {
                清单检查._Form = new 清单检查();
                // Owned by the main form, so this window stays above it.
                清单检查._Form.Owner = Global.MainForm;
            }
            return 清单检查._Form;
        }

        /// <summary>
        /// Columns 0 to 5 map to Xh, Bh, Mc, Tzxx, Dw and Dj. Index 6, the 备注 column, has no case,
        /// so its NodeValue is left as the event supplied it.
        /// </summary>
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            XmItem item = e.Tag as XmItem;
            // Xuhao is overwritten with the row's visible index on every cell fetch.
            item.Xuhao = tlXmList.GetVisibleIndex(item).ToString();
            switch (e.TitleIndex)
            {
                case 0:
                    e.NodeValue = !item.SourceFlag ? "" : (tlXmList.GetRowCellValue(item.ParentXm, "Xh").ToString() + "-" + item.SourceXh);
                break;
                case 1: e.NodeValue = item.BH; break;
                case 2: e.NodeValue = item.MC; break;
                case 3: e.NodeValue = item.Tzxx; break;
                case 4: e.NodeValue = item.DW; break;
                case 5: e.NodeValue = item.DJ.ToString("0.0000"); break;
            }
        }

        private void DoSetNodeValue(object sender, GetNodeValueEventArgs e)
        {

        }


        public IDocumentWorkspace WorkSpace
        {
            get { return this.workspace; }
            set
            {
                this.workspace = value;
            }
        }

        /// <summary>
        /// Null for a 专业工程 project. Dxgc below has no such check.
        /// </summary>
        private Fxgc Fxgc
        {
            get { return this.workspace.EngModel.Document.Setting.ComplexWork == ProjectType.专业工程 ? null:this.workspace.EngModel.GetFxgcByXm(this.ParentView.CurGcCatalog); }
        }

        private Dwgc Dwgc
        {
            // Same 专业工程 rule as Fxgc: such a project gives null.
            get { return this.workspace.EngModel.Document.Setting.ComplexWork == ProjectType.专业工程 ?null: this.workspace.EngModel.GetDwgcByXm(this.ParentView.CurGcCatalog); }
        }

        private Dxgc Dxgc
        {
            get { return this.workspace.EngModel.GetDxgcByXm(this.ParentView.CurGcCatalog); }
        }

        private Document Document
        {
            get { return this.workspace.EngModel.Document; }
        }

        public BillQuantityForm ParentView
        {
            get { return mParentView; }
            set { mParentView = value; }
        }



        public void Init()
        { 
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Search(sender, e);
        }

        private void Search(object sender, EventArgs e)
        {
            // Set before the scope is resolved. It stays true even when a branch returns early.
            doAction = true;
            // 整个工程 runs FilterList over every Fxgc in the document.
            if (this.radioButtonZGC.Checked)
            {
                int sum = 0;
                foreach (Fxgc fg in workspace.EngModel.Document.Fxgcs)
                {
                    // FilterList is called once per Fxgc in document order. Under 整个工程 it resets
                    // the list only for the first Fxgc, so later ones append.
                    int a = FilterList(fg);
                    sum += a;
                }
            }
            else if (this.radioButtonDWGC.Checked)
            {
                // The 单位工程 option works on the Fxgc found for the current catalog.
                Fxgc fg = workspace.EngModel.GetFxgcByXm(this.ParentView.CurGcCatalog);
                // If no Fxgc is found, FilterList returns 0 and leaves the previous results shown;
                // the refresh at the end still runs.
                FilterList(fg);
            }
            else if (this.radioButtonDXGC.Checked)
            {
                // With no current catalog this option does nothing at all.
                if (this.ParentView.CurGcCatalog != null)
                {
                    // Takes the first Fxgc found in the current catalog's Ancestors.
                    Fxgc fxg= this.ParentView.CurGcCatalog.Ancestors.Find(x => x is Fxgc) as Fxgc;

                    if (fxg == null)
                    {
                        Document document = workspace.EngModel.Document;
                        // When the document holds no Fxgc and no Dwgc, the three counts sum to
                        // Dxgc.Count. The first Dxgc is then used whatever the current catalog is;
                        // for example counts 0, 0 and 2 give document.Dxgcs[0].
                        Dxgc dxg = (document.Fxgcs.Count
                                          + document.Dwgcs.Count
                                          + document.Dxgcs.Count == document.Dxgcs.Count)
                                       ? document.Dxgcs[0]
                                       : this.ParentView.CurGcCatalog.Ancestors.Find(x => x is Dxgc) as Dxgc;
                        if (dxg == null)
                        {
                            MessageBox.Show("检查失败!");
                            return;
                        }
                        // This path shows dxg.CheckContainer and dxg.CheckedList directly instead
                        // of calling FilterList.
                        _checkXmItems = dxg.CheckContainer;
                        tlXmList.Items = _checkXmItems;
                        tlXmList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(tlXmList_NodeCellStyle);
                        // _sameBhList takes dxg.CheckedList on this path only.
                        _sameBhList = dxg.CheckedList;
                        // This branch returns before the shared refresh at the end, so it
                        // refreshes here.
                        this.workspace.UpdateContentData(Global.Workspace);
                        return;
                    }
                    // With an Fxgc ancestor, only that Fxgc is checked.
                    FilterList(fxg);
                }
                // Reached after FilterList or with no current catalog. It skips the
                // UpdateContentData call at the end of Search.
                return;
            }
            else
            {
                Fxgc fg = workspace.EngModel.GetFxgcByXm(this.ParentView.CurGcCatalog);
                // Without an Fxgc or a Dwgc ancestor, the content is refreshed but nothing is
                // filtered.
                if (fg == null)
                {
                    workspace.UpdateContentData(Global.Workspace);
                    return;
                }
                // The Dwgc above the current Fxgc is checked as a whole, so every Fxgc beneath it
                // is included.
                Dwgc dg = fg.Ancestors.Find(x => x is Dwgc) as Dwgc;
                if (dg == null)
                {
                    workspace.UpdateContentData(Global.Workspace);
                    return;
                }
                FilterList(dg);
            }
            // Shared refresh for the 整个工程 and 单位工程 paths and for the last path when it reaches
            // FilterList.
            workspace.UpdateContentData(Global.Workspace);
        }

        /// <summary>
        /// Collects items under the current Fxgc whose FromType equals type. If there is no Fxgc it
        /// shows a message and returns an empty list.
        /// </summary>
        public List<XmItem> GetCurentItem(XmListType type)
        {
            List<XmItem> xmList = new List<XmItem>();
            // FromType and type are compared by their ToString names, so values of the two
            // different enums match when their names are equal, for example both 原始录入.
            Fxgc catalog = workspace.EngModel.GetFxgcByXm(this.ParentView.CurGcCatalog);

            if (catalog == null)
            {
                MessageBox.Show("检查失败!");
                return new List<XmItem>();
            }
            catalog.Dos("", x =>
            {
                if (x is XmItem)
                {
                    XmItem item = (XmItem)x;
                    if (item.FromType.ToString() == type.ToString())
                    {
                        xmList.Add(item);
                    }
                }
                return false;
            });
            return xmList;
        }

        /// <summary>
        /// Each ticked check adds one result, and the item matches only if every added result is
        /// true. With nothing added, every item matches.
        /// </summary>
        public bool FilterXm(XmItem xm, bool isCsItem = false)
        {
            List<bool> list = new List<bool>();
            if (this.checkBoxBH.Checked)
            {
                if (checkBoxBHEmpty.Checked)
                {
                    // In empty-code mode, an item whose Bh is not blank adds no result, so this
                    // check does not exclude it.
                    if (string.IsNullOrEmpty(xm.BH.Trim()))
                    {
                        list.Add(true);
                    }
                }
                else
                {
                    // Flags Bh unless it equals the parent catalog's BhMc after trimming, where a
                    // distance of 0 means identical. For example "010101001" against "010101001"
                    // gives 0 and is not flagged.
                    Tools.OptimumDistance optimumDistance = new Tools.OptimumDistance(0);
                    int distance = Tools.LevenshteinDistance(xm.BH.Trim(), xm.GetCatalog().BhMc.Trim(), optimumDistance);
                    list.Add(distance != 0);
                }
            }
            if (this.checkBoxCS.Checked)
            {
                // Flags every source other than 原始录入 and 手工添加.
                list.Add(xm.FromType != XmType.原始录入 && xm.FromType != XmType.手工添加);

            }
            if (this.checkBoxDJ.Checked)
            {
                // With isCsItem false, the DJ, FB and TZ checks apply only to items whose
                // Cobj.IsCsItem is false. With isCsItem true, that flag is not consulted.
                if (!isCsItem)
                {
                    // For example DJ -0.5 adds true and DJ 0 adds false.
                    list.Add((xm.Cobj.IsCsItem == false) && (xm.DJ < 0));
                }
                else
                {
                    list.Add(xm.DJ < 0);
                }
            }
            if (this.checkBoxDW.Checked)
            {
                // IsNullOrWhiteSpace treats null, "" and "  " as an empty unit.
                list.Add(string.IsNullOrWhiteSpace(xm.DW));
            }
            if (this.checkBoxFB.Checked)
            {
                if (!isCsItem)
                {
                    list.Add((xm.Cobj.IsCsItem == false) && (xm.FromType == XmType.添加子目));
                }
                else
                {
                    list.Add((xm.FromType == XmType.添加子目));

                }

            }
            if (this.checkBoxGCL.Checked)
            {
                // Ignores isCsItem and tests PureRibObj.Dof, where the TZ check tests xm.Dof.
                list.Add(xm.PureRibObj.Dof && xm.UnEqual(xm.Gclfs));
            }
            if (this.checkBoxTZ.Checked)
            {
                if (!isCsItem)
                {
                    list.Add((xm.Cobj.IsCsItem == false) && (xm.Dof && xm.UnEqual(xm.Gclfs)));
                }
                else
                {
                    list.Add((xm.Dof && xm.UnEqual(xm.Gclfs)));
                }

            }
            // AND of all results: [true, false, true] gives false, and an empty list gives true.
            bool msg = true;
            foreach (bool l in list)
            {
                msg = (l && msg);
            }
            return msg;
        }

        /// <summary>
        /// Same path as the 检查 button, with this form as the sender.
        /// </summary>
        public virtual void FilterXm()
        {
            Search(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds one comparison result to list, against str with "0" put in front and passed to
        /// Tools.ConvertToDouble along with Global.QdSetting.GclSr. For example str "5" with 大于
        /// becomes "05" and adds value &gt; 5. A compare word not in the switch adds nothing, which
        /// leaves an AND over the list unchanged.
        /// </summary>
        private void FiterNum(double value, string str, string compare, List<bool> list)
        {
            switch (compare)
            {
                case "大于":
                    list.Add(value > Tools.ConvertToDouble("0" + str, Global.QdSetting.GclSr));
                    break;
                case "小于":
                    list.Add(value < Tools.ConvertToDouble("0" + str, Global.QdSetting.GclSr));
                    break;
                case "大于等于":
                    list.Add(value >= Tools.ConvertToDouble("0" + str, Global.QdSetting.GclSr));
                    break;
                case "小于等于":
                    list.Add(value <= Tools.ConvertToDouble("0" + str, Global.QdSetting.GclSr));
                    break;
                case "等于":
                    list.Add(value == Tools.ConvertToDouble("0" + str, Global.QdSetting.GclSr));
                    break;
                case "不等于":
                    list.Add(value != Tools.ConvertToDouble("0" + str, Global.QdSetting.GclSr));
                    break;
            }
        }

        /// <summary>
        /// Group rows are painted silver. Styling an item row clears its IsChecked and IsFiltered
        /// flags, so those flags do not survive a repaint.
        /// </summary>
        private void tlXmList_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.Tag is XmGroupBox)
            {
                e.Appearance.BackColor = Color.Silver;
            }
            
            else if (e.Node.Tag is XmItem)
            {
                ((XmItem)e.Node.Tag).IsChecked = ((XmItem)e.Node.Tag).IsFiltered = false;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {

            List<XmItem> xmList = new List<XmItem>();
            XmListType type = XmListType.原始录入;

            // type starts at 原始录入. 工程量不符 takes precedence over 项目特征不符 when both are ticked, giving
            // BQ_XMFZ.
            if (this.checkBoxGCL.Checked)
            {
                type = XmListType.BQ_XMFZ;
            }
            else if (this.checkBoxTZ.Checked)
            {
                type = XmListType.BQ_XMTZ_OR_ZJTZ;
            }

            string str = "";
            // With no Fxgc for the current catalog, the user gets the failure message and no items
            // are collected.
            Fxgc catalog = workspace.EngModel.GetFxgcByXm(this.ParentView.CurGcCatalog);
            if (catalog == null)
            {
                MessageBox.Show("检查失败!");
                return;
            }
            // Collects every XmItem under the Fxgc whose FromType name equals the name of type.
            catalog.Dos(str, delegate(Element obj)
            {
                if (obj is XmItem)
                {
                    if (((XmItem)obj).FromType.ToString() == type.ToString())
                    {
                        xmList.Add((XmItem)obj);
                    }

                }
                return false;
            });



        }

        public XmSelectionType XmSelectionType
        {
            get
            {
                // Built afresh on each read from the current checkboxes, in the order GCL, TZ, CS,
                // DJ, FB, BH and BH, then eight false values. checkBoxDW and checkBoxBHEmpty are
                // not passed.
                return new XmSelectionType(this.checkBoxGCL.Checked,
                    this.checkBoxTZ.Checked,
                    this.checkBoxCS.Checked,
                    this.checkBoxDJ.Checked,
                    this.checkBoxFB.Checked,
                    this.checkBoxBH.Checked,

                    this.checkBoxBH.Checked,
                    false, false, false, false, false, false, false, false);
            }
        }

        public bool DoAction
        {
            // Public access to doAction, which Search sets true and CheckWindiwStatus sets false.
            get { return doAction; }
            set { doAction = value; }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void 清单检查_FormClosing(object sender, FormClosingEventArgs e)
        {
            CheckWindiwStatus();
        }

        private void tlXmList_DoubleClick(object sender, EventArgs e)
        {
            // Nothing happens when no row is focused.
            XmItem xmItem = tlXmList.GetFocusedRowValue<XmItem>();

            if (xmItem != null)
            {

                // Moves the workspace focus to the item; this window stays open.
                workspace.GoTofocus(xmItem);

            }
        }

        private void 清单检查_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the shared reference makes the next GetInstance build a new window.
            _Form = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a top panel with the scope radio buttons, the eight check boxes and the 检查, 筛选
        /// and 关闭 buttons, above a result tree with seven read-only columns. 整个工程 starts checked,
        /// so Search takes its first branch until another scope is chosen. Only the 检查 button leads
        /// to Search.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.button3 = new Button();
            this.button2 = new Button();
            this.button1 = new Button();
            this.groupBox2 = new GroupBox();
            this.checkBoxBHEmpty = new CheckBox();
            this.checkBoxFB = new CheckBox();
            this.checkBoxCS = new CheckBox();
            this.checkBoxDJ = new CheckBox();
            this.checkBoxGCL = new CheckBox();
            this.checkBoxDW = new CheckBox();
            this.checkBoxTZ = new CheckBox();
            this.checkBoxBH = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.radioButtonFXGC = new RadioButton();
            this.radioButtonDWGC = new RadioButton();
            this.radioButtonDXGC = new RadioButton();
            this.radioButtonZGC = new RadioButton();
            this.groupBox3 = new GroupBox();
            this.tlXmList = new cxTreeList();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListColumn4 = new TreeListColumn();
            this.treeListColumn5 = new TreeListColumn();
            this.treeListColumn6 = new TreeListColumn();
            this.treeListColumn7 = new TreeListColumn();
            this.treeListColumn8 = new TreeListColumn();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlXmList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 110);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.radioButtonFXGC);
            this.groupBox1.Controls.Add(this.radioButtonDWGC);
            this.groupBox1.Controls.Add(this.radioButtonDXGC);
            this.groupBox1.Controls.Add(this.radioButtonZGC);
            this.groupBox1.Location = new System.Drawing.Point(8, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "检查范围";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择检查范围";
            // 
            // radioButtonZGC
            // 
            this.radioButtonZGC.AutoSize = true;
            this.radioButtonZGC.Checked = true;
            this.radioButtonZGC.Location = new System.Drawing.Point(12, 44);
            this.radioButtonZGC.Name = "radioButtonZGC";
            this.radioButtonZGC.Size = new System.Drawing.Size(71, 16);
            this.radioButtonZGC.TabIndex = 1;
            this.radioButtonZGC.TabStop = true;
            this.radioButtonZGC.Text = "整个工程";
            this.radioButtonZGC.UseVisualStyleBackColor = true;
            // 
            // radioButtonDXGC
            // 
            this.radioButtonDXGC.AutoSize = true;
            this.radioButtonDXGC.Location = new System.Drawing.Point(104, 44);
            this.radioButtonDXGC.Name = "radioButtonDXGC";
            this.radioButtonDXGC.Size = new System.Drawing.Size(71, 16);
            this.radioButtonDXGC.TabIndex = 2;
            this.radioButtonDXGC.Text = "单项工程";
            this.radioButtonDXGC.UseVisualStyleBackColor = true;
            // 
            // radioButtonDWGC
            // 
            this.radioButtonDWGC.AutoSize = true;
            this.radioButtonDWGC.Location = new System.Drawing.Point(12, 70);
            this.radioButtonDWGC.Name = "radioButtonDWGC";
            this.radioButtonDWGC.Size = new System.Drawing.Size(71, 16);
            this.radioButtonDWGC.TabIndex = 3;
            this.radioButtonDWGC.Text = "单位工程";
            this.radioButtonDWGC.UseVisualStyleBackColor = true;
            // 
            // radioButtonFXGC
            // 
            this.radioButtonFXGC.AutoSize = true;
            this.radioButtonFXGC.Location = new System.Drawing.Point(104, 70);
            this.radioButtonFXGC.Name = "radioButtonFXGC";
            this.radioButtonFXGC.Size = new System.Drawing.Size(71, 16);
            this.radioButtonFXGC.TabIndex = 4;
            this.radioButtonFXGC.Text = "专业工程";
            this.radioButtonFXGC.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxBHEmpty);
            this.groupBox2.Controls.Add(this.checkBoxFB);
            this.groupBox2.Controls.Add(this.checkBoxCS);
            this.groupBox2.Controls.Add(this.checkBoxDJ);
            this.groupBox2.Controls.Add(this.checkBoxGCL);
            this.groupBox2.Controls.Add(this.checkBoxDW);
            this.groupBox2.Controls.Add(this.checkBoxTZ);
            this.groupBox2.Controls.Add(this.checkBoxBH);
            this.groupBox2.Location = new System.Drawing.Point(216, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(460, 100);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "检查内容";
            // 
            // checkBoxBH
            // 
            this.checkBoxBH.AutoSize = true;
            this.checkBoxBH.Location = new System.Drawing.Point(12, 22);
            this.checkBoxBH.Name = "checkBoxBH";
            this.checkBoxBH.Size = new System.Drawing.Size(72, 16);
            this.checkBoxBH.TabIndex = 0;
            this.checkBoxBH.Text = "清单编号";
            this.checkBoxBH.UseVisualStyleBackColor = true;
            // 
            // checkBoxBHEmpty
            // 
            this.checkBoxBHEmpty.AutoSize = true;
            this.checkBoxBHEmpty.Location = new System.Drawing.Point(120, 22);
            this.checkBoxBHEmpty.Name = "checkBoxBHEmpty";
            this.checkBoxBHEmpty.Size = new System.Drawing.Size(72, 16);
            this.checkBoxBHEmpty.TabIndex = 1;
            this.checkBoxBHEmpty.Text = "编号为空";
            this.checkBoxBHEmpty.UseVisualStyleBackColor = true;
            // 
            // checkBoxDW
            // 
            this.checkBoxDW.AutoSize = true;
            this.checkBoxDW.Location = new System.Drawing.Point(240, 22);
            this.checkBoxDW.Name = "checkBoxDW";
            this.checkBoxDW.Size = new System.Drawing.Size(72, 16);
            this.checkBoxDW.TabIndex = 2;
            this.checkBoxDW.Text = "单位为空";
            this.checkBoxDW.UseVisualStyleBackColor = true;
            // 
            // checkBoxDJ
            // 
            this.checkBoxDJ.AutoSize = true;
            this.checkBoxDJ.Location = new System.Drawing.Point(12, 46);
            this.checkBoxDJ.Name = "checkBoxDJ";
            this.checkBoxDJ.Size = new System.Drawing.Size(84, 16);
            this.checkBoxDJ.TabIndex = 3;
            this.checkBoxDJ.Text = "单价小于零";
            this.checkBoxDJ.UseVisualStyleBackColor = true;
            // 
            // checkBoxCS
            // 
            this.checkBoxCS.AutoSize = true;
            this.checkBoxCS.Location = new System.Drawing.Point(120, 46);
            this.checkBoxCS.Name = "checkBoxCS";
            this.checkBoxCS.Size = new System.Drawing.Size(84, 16);
            this.checkBoxCS.TabIndex = 4;
            this.checkBoxCS.Text = "非原始录入";
            this.checkBoxCS.UseVisualStyleBackColor = true;
            // 
            // checkBoxFB
            // 
            this.checkBoxFB.AutoSize = true;
            this.checkBoxFB.Location = new System.Drawing.Point(240, 46);
            this.checkBoxFB.Name = "checkBoxFB";
            this.checkBoxFB.Size = new System.Drawing.Size(72, 16);
            this.checkBoxFB.TabIndex = 5;
            this.checkBoxFB.Text = "添加子目";
            this.checkBoxFB.UseVisualStyleBackColor = true;
            // 
            // checkBoxGCL
            // 
            this.checkBoxGCL.AutoSize = true;
            this.checkBoxGCL.Location = new System.Drawing.Point(12, 70);
            this.checkBoxGCL.Name = "checkBoxGCL";
            this.checkBoxGCL.Size = new System.Drawing.Size(84, 16);
            this.checkBoxGCL.TabIndex = 6;
            this.checkBoxGCL.Text = "工程量不符";
            this.checkBoxGCL.UseVisualStyleBackColor = true;
            // 
            // checkBoxTZ
            // 
            this.checkBoxTZ.AutoSize = true;
            this.checkBoxTZ.Location = new System.Drawing.Point(120, 70);
            this.checkBoxTZ.Name = "checkBoxTZ";
            this.checkBoxTZ.Size = new System.Drawing.Size(96, 16);
            this.checkBoxTZ.TabIndex = 7;
            this.checkBoxTZ.Text = "项目特征不符";
            this.checkBoxTZ.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(690, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 25);
            this.button1.TabIndex = 2;
            this.button1.Text = "检 查";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(690, 44);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 25);
            this.button2.TabIndex = 3;
            this.button2.Text = "筛 选";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(690, 76);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 25);
            this.button3.TabIndex = 4;
            this.button3.Text = "关 闭";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tlXmList);
            this.groupBox3.Dock = DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 110);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(784, 352);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "检查结果";
            // 
            // tlXmList
            // 
            this.tlXmList.Columns.AddRange(new TreeListColumn[] {
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8});
            this.tlXmList.Dock = DockStyle.Fill;
            this.tlXmList.Location = new System.Drawing.Point(3, 17);
            this.tlXmList.Name = "tlXmList";
            this.tlXmList.Size = new System.Drawing.Size(778, 332);
            this.tlXmList.TabIndex = 0;
            this.tlXmList.DoubleClick += new EventHandler(this.tlXmList_DoubleClick);
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "序号";
            this.treeListColumn2.FieldName = "Xh";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 0;
            this.treeListColumn2.Width = 60;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "编号";
            this.treeListColumn3.FieldName = "Bh";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 1;
            this.treeListColumn3.Width = 100;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "名称";
            this.treeListColumn4.FieldName = "Mc";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 2;
            this.treeListColumn4.Width = 160;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "项目特征";
            this.treeListColumn5.FieldName = "Tzxx";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 3;
            this.treeListColumn5.Width = 200;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "单位";
            this.treeListColumn6.FieldName = "Dw";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 4;
            this.treeListColumn6.Width = 60;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Caption = "单价";
            this.treeListColumn7.FieldName = "Dj";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.OptionsColumn.AllowEdit = false;
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 5;
            this.treeListColumn7.Width = 80;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Caption = "备注";
            this.treeListColumn8.FieldName = "Bz";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.OptionsColumn.AllowEdit = false;
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 6;
            this.treeListColumn8.Width = 100;
            // 
            // 清单检查
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "清单检查";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "清单检查";
            this.FormClosing += new FormClosingEventHandler(this.清单检查_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.清单检查_FormClosed);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlXmList)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lists the bill items under the catalog that the ticked checks flag (FilterXm) and returns how many.
        /// 整个工程 gathers the sub-item works one after another, so the list starts again at the first.
        /// </summary>
        private int FilterList(GcCatalog catalog)
        {
            // A null catalog returns 0 and leaves the current results untouched.
            if (catalog == null)
                return 0;
            // The list is kept only when 整个工程 is ticked, a list already exists and the catalog is
            // an Fxgc at index 1 or later in Document.Fxgcs. For example, with Fxgcs A, B and C, A
            // at index 0 starts a new list, while B and C append to it.
            if (_checkXmItems == null || !this.radioButtonZGC.Checked || Document.Fxgcs.IndexOf(catalog as Fxgc) <= 0)
                _checkXmItems = new List<XmItem>();
            int count = 0;
            catalog.Dos("", x =>
            {
                XmItem item = x as XmItem;
                // ReferenceEquals stops an item reached twice from being added or counted again.
                if (item != null && !_checkXmItems.Exists(x2 => ReferenceEquals(x2, item)) && FilterXm(item))
                {
                    _checkXmItems.Add(item);
                    count++;
                }
                return false;
            });
            // The whole list is rebound on every call, while the returned count covers only the
            // items added in this call.
            tlXmList.Items = _checkXmItems;
            return count;
        }

        /// <summary>
        /// On closing: the window no longer acts on the view's changes.
        /// </summary>
        private void CheckWindiwStatus()
        {
            doAction = false;
        }
    }
}
