/*
 * Shows a checkable tree list of project items for picking, with 编号/名称/单位 marks that follow three
 * check boxes. A caller sets WorkSpace, calls Init with an item and an XmListType, and then calls
 * ScreeningList. ScreeningList fetches the items for that type, from FilterXm or from the
 * project's defined quotas, and binds them; the type and the fetched list stay in fields for later
 * reloads. A radio change reruns the same Init-then-ScreeningList pair, a check box change only
 * repaints through DoGetNodeValue, and 返回 rebinds the stored list. After the dialog closes,
 * GetCheckedItems reads the chosen XmItems from the checked nodes' tags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.工作特征
{
    public partial class 清单筛选 : Form
    {
        private XmItem _selectItem; //Form:Init方法产生的
        private XmListType _xmType; //form:Init方法产生的
        /// <summary>
        /// Backing field of WorkSpace; every adapter property and button1_Click read through it.
        /// </summary>
        private IDocumentWorkspace anzm;
        /// <summary>
        /// The last list bound by ScreeningList, null until it first runs. button2_Click binds this
        /// same instance again, so it shows the items as they were fetched then, without a new
        /// fetch.
        /// </summary>
        private List<XmItem> _mXmItems;
        private int _i;

        public 清单筛选()
        {
            InitializeComponent();
            // The listed items are the rows' tags (GetCheckedItems, DoGetNodeValue read them there).
            XhTypeList.NodesReloaded += (sender, e) =>
            {
                // A Tag already set on a node is kept; only a node with a null Tag takes its data
                // record.
                foreach (TreeListNode node in XhTypeList.AllNodes())
                    node.Tag = node.Tag ?? node.DataRecord;
            };
        }

        /// <summary>
        /// Fills the 编号/名称/单位 columns with "√" only while the matching check box is on. A node
        /// whose Tag is not an XmItem always gets the mark, and an XmItem gets it only when that
        /// field is non-empty. Columns tagged "无" are left untouched.
        /// </summary>
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // A column whose tag is none of these four strings, null included, is skipped too, so
            // its cell keeps the value the list supplied.
            switch (e.Column.OptionsColumn.Tag)
            {
                case "无":
                    break;
                case "BH":
                {
                    if (checkBoxBH.Checked)
                    {
                        if (e.Node.Tag is XmItem)
                        {
                            if (!((XmItem)e.Node.Tag).BH.IsEmpty()) e.Value = "√";
                        }
                        else
                        {
                            e.Value = "√";
                        }
                    }
                    break;
                }
                case "MC":
                {
                    if (checkBoxMC.Checked)
                    {
                        if (e.Node.Tag is XmItem)
                        {
                            if (!((XmItem)e.Node.Tag).MC.IsEmpty()) e.Value = "√";
                        }
                        else
                        {
                            e.Value = "√";
                        }
                    }
                    break;
                }
                case "DW":
                {
                    if (checkBoxDW.Checked)
                    {
                        if (e.Node.Tag is XmItem)
                        {
                            if (!((XmItem)e.Node.Tag).DW.IsEmpty()) e.Value = "√";
                        }
                        else
                        {
                            e.Value = "√";
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Binds a single XmItemXh row, which stays until ScreeningList rebinds the list.
        /// </summary>
        public void Init(XmItem xm, XmListType xmType)
        {
            // The item is stored only so the radio handlers can pass it back into Init; the type
            // decides what ScreeningList and button1_Click do.
            _selectItem = xm;
            _xmType = xmType;
            XhTypeList.ClearNodes();
            // Until ScreeningList runs, the list shows just this one placeholder row.
            XhTypeList.DataSource = new[] {new XmItemXh()};
            XhTypeList.Focus();
        }

        /// <summary>
        /// button1 already has DialogResult.OK from the designer, which closes this dialog. This
        /// handler also sets OK on the form that owns the workspace control, and only for Filter,
        /// 清单, 定额 and 自定义定额.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            switch (_xmType)
            {
                case XmListType.Filter:
                case XmListType.清单:
                case XmListType.定额:
                    WorkSpace.OwnerControl.FindForm().DialogResult = DialogResult.OK;
                    break;
                case XmListType.自定义定额:
                    WorkSpace.OwnerControl.FindForm().DialogResult = DialogResult.OK;
                    break;
                case XmListType.CustomTempLate:
                    break;
                case XmListType.RaldazaWord:
                    break;
            }
        }

        /// <summary>
        /// 自定义定额 reads the project's defined quotas. Every other type goes through FilterXm, which
        /// returns an empty list for any type but 清单 and 定额.
        /// </summary>
        public void ScreeningList()
        {
            Cursor = Cursors.WaitCursor;
            List<XmItem> items = new List<XmItem>();
            // Cast<XmItem>() throws InvalidCastException if any defined quota is not an XmItem.
            // ToList copies the references into a new list, so quotas added to or removed from
            // DefinedQuotas later do not change the bound rows.
            items = _xmType != XmListType.自定义定额
                ? FilterXm(_xmType)
                : Document.CurrentProject.DefinedQuotas.Cast<XmItem>().ToList();
            // Kept so the 返回 button can rebind this result after the list has been replaced.
            _mXmItems = items;
            XhTypeList.ClearNodes();
            XhTypeList.DataSource = items;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The caller must assign this before ScreeningList or the OK button runs; nothing in this
        /// form sets it.
        /// </summary>
        public IDocumentWorkspace WorkSpace
        {
            get { return anzm; }
            set { anzm = value; }
        }

        /// <summary>
        /// The adapter is resolved on every access, and WorkSpace must be set before any of these
        /// properties is used.
        /// </summary>
        private Fxgc Fxgc
        {
            get { return WorkSpace.Adapter("division_工程").As<Fxgc>(); }
        }

        /// <summary>
        /// Resolves the same "division_工程" adapter as Fxgc and only converts it with As to Dwgc;
        /// Dxgc below does the same for Dxgc.
        /// </summary>
        private Dwgc Dwgc
        {
            get { return WorkSpace.Adapter("division_工程").As<Dwgc>(); }
        }

        private Dxgc Dxgc
        {
            get { return WorkSpace.Adapter("division_工程").As<Dxgc>(); }
        }

        /// <summary>
        /// For 自定义定额, ScreeningList reads DefinedQuotas from this property's CurrentProject.
        /// </summary>
        private Document Document
        {
            get { return WorkSpace.Adapter("document").As<Document>(); }
        }

        /// <summary>
        /// Reads through the "division_分解" adapter without extending by catalog first. 自定义定额 yields
        /// an empty list.
        /// </summary>
        public List<XmItem> GetCurentItem(XmListType type)
        {
            List<XmItem> xmItems = new List<XmItem>();
            switch (type)
            {
                // All four of these types read the 清单 list here, while FilterXm returns nothing
                // for Filter, CustomTempLate and RaldazaWord.
                case XmListType.RaldazaWord:
                case XmListType.CustomTempLate:
                case XmListType.Filter:
                case XmListType.清单:
                    xmItems = WorkSpace.Adapter("division_分解")
                        .As<Fxgc>().CurrentProject.QDItemList.Cast<XmItem>().ToList();
                    break;
                case XmListType.定额:
                    xmItems = WorkSpace.Adapter("division_分解")
                        .As<Fxgc>().CurrentProject.QUOTAItemList.Cast<XmItem>().ToList();
                    break;
                case XmListType.自定义定额:
                    break;
            }

            // A type that matches no case returns the empty list made at the start.
            return xmItems;
        }

        /// <summary>
        /// The project is extended by the active catalog before its list is read, so the read sees
        /// that extension.
        /// </summary>
        public List<XmItem> FilterXm(XmListType xmType)
        {
            List<XmItem> xmList = new List<XmItem>();
            switch (xmType)
            {
                case XmListType.清单:
                {
                    Fxgc.CurrentProject.ExtendEndByCatalog(WorkSpace.GetActiveItem(Constant.ActiveCatalog).As<GcCatalog>(),
                        ExtendLevel.LevelMode);
                    xmList = Fxgc.CurrentProject.QDItemList.Cast<XmItem>().ToList();
                    break;
                }
                case XmListType.定额:
                {
                    // Each call extends the project again. A radio switch runs ScreeningList
                    // twice, so it runs ExtendEndByCatalog twice for 清单 or 定额.
                    Fxgc.CurrentProject.ExtendEndByCatalog(WorkSpace.GetActiveItem(Constant.ActiveCatalog).As<GcCatalog>(),
                        ExtendLevel.LevelMode);
                    xmList = Fxgc.CurrentProject.QUOTAItemList.Cast<XmItem>().ToList();
                    break;
                }
            }

            return xmList;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // If ScreeningList has not run yet, _mXmItems is null and the list is bound to null.
            XhTypeList.ClearNodes();
            XhTypeList.DataSource = _mXmItems;
        }

        /// <summary>
        /// Throws InvalidCastException if a checked node's Tag is not an XmItem. The order follows
        /// CheckedNodes.
        /// </summary>
        public List<XmItem> GetCheckedItems()
        {
            // With no node checked, the result is an empty list, not null.
            return XhTypeList.CheckedNodes.Cast<TreeListNode>().Select(item => (XmItem)item.Tag).ToList();
        }

        /// <summary>
        /// Refresh makes DoGetNodeValue run again with the new check box state.
        /// </summary>
        private void checkBoxBH_CheckedChanged(object sender, EventArgs e)
        {
            XhTypeList.Refresh();
        }

        /// <summary>
        /// Same repaint as checkBoxBH_CheckedChanged, here for the 名称 column.
        /// </summary>
        private void checkBoxMC_CheckedChanged(object sender, EventArgs e)
        {
            XhTypeList.Refresh();
        }

        private void checkBoxDW_CheckedChanged(object sender, EventArgs e)
        {
            XhTypeList.Refresh();
        }

        /// <summary>
        /// Switching radios raises CheckedChanged for the button being cleared and for the one
        /// being set, so each switch reloads the list twice.
        /// </summary>
        private void radioZgc_CheckedChanged(object sender, EventArgs e)
        {
            Init(_selectItem, _xmType);
            ScreeningList();
        }

        /// <summary>
        /// Same as radioZgc_CheckedChanged: Init with the stored item and type, then ScreeningList.
        /// </summary>
        private void radioDxgc_CheckedChanged(object sender, EventArgs e)
        {
            Init(_selectItem, _xmType);
            ScreeningList();
        }

        private void radioDwgc_CheckedChanged(object sender, EventArgs e)
        {
            Init(_selectItem, _xmType);
            ScreeningList();
        }

        private void radioFxgc_CheckedChanged(object sender, EventArgs e)
        {
            Init(_selectItem, _xmType);
            ScreeningList();
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose call, not from
        /// finalization; Form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private GroupBox groupBox1;
        private RadioButton radioFxgc;
        private RadioButton radioDwgc;
        private RadioButton radioDxgc;
        private RadioButton radioZgc;
        private Button button1;
        private Button button2;
        private GroupBox groupBox2;
        private CheckBox checkBoxDW;
        private CheckBox checkBoxMC;
        private CheckBox checkBoxBH;
        /// <summary>
        /// The cxTreeList whose GetNodeValue event is wired to DoGetNodeValue below and whose
        /// NodesReloaded event the constructor handles; OptionsBehavior.Editable is off.
        /// </summary>
        private cxTreeList XhTypeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rIbtnDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;


        /// <summary>
        /// radioFxgc is checked before its CheckedChanged handler is attached, so building the form
        /// runs no reload; the first rows come from the caller's Init.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(清单筛选));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioFxgc = new System.Windows.Forms.RadioButton();
            this.radioDwgc = new System.Windows.Forms.RadioButton();
            this.radioDxgc = new System.Windows.Forms.RadioButton();
            this.radioZgc = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxDW = new System.Windows.Forms.CheckBox();
            this.checkBoxMC = new System.Windows.Forms.CheckBox();
            this.checkBoxBH = new System.Windows.Forms.CheckBox();
            this.XhTypeList = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rIbtnDelete = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XhTypeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rIbtnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioFxgc);
            this.groupBox1.Controls.Add(this.radioDwgc);
            this.groupBox1.Controls.Add(this.radioDxgc);
            this.groupBox1.Controls.Add(this.radioZgc);
            this.groupBox1.Location = new System.Drawing.Point(224, 9);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(148, 59);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "专业筛选";
            // 
            // radioFxgc
            // 
            this.radioFxgc.AutoSize = true;
            this.radioFxgc.Checked = true;
            this.radioFxgc.Location = new System.Drawing.Point(9, 20);
            this.radioFxgc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioFxgc.Name = "radioFxgc";
            this.radioFxgc.Size = new System.Drawing.Size(47, 16);
            this.radioFxgc.TabIndex = 1;
            this.radioFxgc.TabStop = true;
            this.radioFxgc.Text = "分项";
            this.radioFxgc.UseVisualStyleBackColor = true;
            this.radioFxgc.CheckedChanged += new System.EventHandler(this.radioFxgc_CheckedChanged);
            // 
            // radioDwgc
            // 
            this.radioDwgc.AutoSize = true;
            this.radioDwgc.Location = new System.Drawing.Point(93, 38);
            this.radioDwgc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioDwgc.Name = "radioDwgc";
            this.radioDwgc.Size = new System.Drawing.Size(47, 16);
            this.radioDwgc.TabIndex = 0;
            this.radioDwgc.TabStop = true;
            this.radioDwgc.Text = "单位";
            this.radioDwgc.UseVisualStyleBackColor = true;
            this.radioDwgc.CheckedChanged += new System.EventHandler(this.radioDwgc_CheckedChanged);
            // 
            // radioDxgc
            // 
            this.radioDxgc.AutoSize = true;
            this.radioDxgc.Location = new System.Drawing.Point(9, 38);
            this.radioDxgc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioDxgc.Name = "radioDxgc";
            this.radioDxgc.Size = new System.Drawing.Size(47, 16);
            this.radioDxgc.TabIndex = 0;
            this.radioDxgc.TabStop = true;
            this.radioDxgc.Text = "单项";
            this.radioDxgc.UseVisualStyleBackColor = true;
            this.radioDxgc.CheckedChanged += new System.EventHandler(this.radioDxgc_CheckedChanged);
            // 
            // radioZgc
            // 
            this.radioZgc.AutoSize = true;
            this.radioZgc.Location = new System.Drawing.Point(93, 20);
            this.radioZgc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioZgc.Name = "radioZgc";
            this.radioZgc.Size = new System.Drawing.Size(47, 16);
            this.radioZgc.TabIndex = 0;
            this.radioZgc.TabStop = true;
            this.radioZgc.Text = "总体";
            this.radioZgc.UseVisualStyleBackColor = true;
            this.radioZgc.CheckedChanged += new System.EventHandler(this.radioZgc_CheckedChanged);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(253, 231);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(59, 22);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(316, 231);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(59, 22);
            this.button2.TabIndex = 2;
            this.button2.Text = "返回";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxDW);
            this.groupBox2.Controls.Add(this.checkBoxMC);
            this.groupBox2.Controls.Add(this.checkBoxBH);
            this.groupBox2.Location = new System.Drawing.Point(378, 9);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(69, 83);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "显示项目";
            // 
            // checkBoxDW
            // 
            this.checkBoxDW.AutoSize = true;
            this.checkBoxDW.Location = new System.Drawing.Point(7, 59);
            this.checkBoxDW.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxDW.Name = "checkBoxDW";
            this.checkBoxDW.Size = new System.Drawing.Size(47, 16);
            this.checkBoxDW.TabIndex = 0;
            this.checkBoxDW.Text = "单位";
            this.checkBoxDW.UseVisualStyleBackColor = true;
            this.checkBoxDW.CheckedChanged += new System.EventHandler(this.checkBoxDW_CheckedChanged);
            // 
            // checkBoxMC
            // 
            this.checkBoxMC.AutoSize = true;
            this.checkBoxMC.Location = new System.Drawing.Point(7, 40);
            this.checkBoxMC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxMC.Name = "checkBoxMC";
            this.checkBoxMC.Size = new System.Drawing.Size(47, 16);
            this.checkBoxMC.TabIndex = 0;
            this.checkBoxMC.Text = "名称";
            this.checkBoxMC.UseVisualStyleBackColor = true;
            this.checkBoxMC.CheckedChanged += new System.EventHandler(this.checkBoxMC_CheckedChanged);
            // 
            // checkBoxBH
            // 
            this.checkBoxBH.AutoSize = true;
            this.checkBoxBH.Location = new System.Drawing.Point(7, 21);
            this.checkBoxBH.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxBH.Name = "checkBoxBH";
            this.checkBoxBH.Size = new System.Drawing.Size(47, 16);
            this.checkBoxBH.TabIndex = 0;
            this.checkBoxBH.Text = "编号";
            this.checkBoxBH.UseVisualStyleBackColor = true;
            this.checkBoxBH.CheckedChanged += new System.EventHandler(this.checkBoxBH_CheckedChanged);
            // 
            // XhTypeList
            // 
            this.XhTypeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn7,
            this.treeListColumn3});
            this.XhTypeList.Location = new System.Drawing.Point(9, 9);
            this.XhTypeList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.XhTypeList.Name = "XhTypeList";
            this.XhTypeList.OptionsBehavior.Editable = false;
            this.XhTypeList.OptionsView.AutoWidth = false;
            this.XhTypeList.OptionsView.EnableAppearanceEvenRow = true;
            this.XhTypeList.OptionsView.EnableAppearanceOddRow = true;
            this.XhTypeList.OptionsView.ShowColumns = false;
            this.XhTypeList.OptionsView.ShowHorzLines = false;
            this.XhTypeList.OptionsView.ShowIndicator = false;
            this.XhTypeList.OptionsView.ShowVertLines = false;
            this.XhTypeList.ParentFieldName = "";
            this.XhTypeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.XhTypeList.Size = new System.Drawing.Size(366, 220);
            this.XhTypeList.TabIndex = 4;
            this.XhTypeList.GetNodeValue += new RaldaZa.UIControl.GetNodeValueEventHandler(this.DoGetNodeValue);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.ShowCaption = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 64;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "treeListColumn2";
            this.treeListColumn2.FieldName = "treeListColumn2";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.AllowIncrementalSearch = false;
            this.treeListColumn2.OptionsColumn.AllowMove = false;
            this.treeListColumn2.OptionsColumn.ReadOnly = true;
            this.treeListColumn2.OptionsColumn.ShowCaption = false;
            this.treeListColumn2.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumn2.OptionsFilter.AllowFilter = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn2.Width = 77;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "treeListColumn4";
            this.treeListColumn4.FieldName = "treeListColumn4";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.OptionsColumn.AllowIncrementalSearch = false;
            this.treeListColumn4.OptionsColumn.AllowMove = false;
            this.treeListColumn4.OptionsColumn.ReadOnly = true;
            this.treeListColumn4.OptionsColumn.ShowCaption = false;
            this.treeListColumn4.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumn4.OptionsFilter.AllowFilter = false;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 2;
            this.treeListColumn4.Width = 84;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "treeListColumn5";
            this.treeListColumn5.FieldName = "treeListColumn5";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.OptionsColumn.AllowIncrementalSearch = false;
            this.treeListColumn5.OptionsColumn.AllowMove = false;
            this.treeListColumn5.OptionsColumn.ReadOnly = true;
            this.treeListColumn5.OptionsColumn.ShowCaption = false;
            this.treeListColumn5.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumn5.OptionsFilter.AllowFilter = false;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 3;
            this.treeListColumn5.Width = 116;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "treeListColumn6";
            this.treeListColumn6.FieldName = "treeListColumn6";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.OptionsColumn.AllowIncrementalSearch = false;
            this.treeListColumn6.OptionsColumn.AllowMove = false;
            this.treeListColumn6.OptionsColumn.ReadOnly = true;
            this.treeListColumn6.OptionsColumn.ShowCaption = false;
            this.treeListColumn6.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumn6.OptionsFilter.AllowFilter = false;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 4;
            this.treeListColumn6.Width = 69;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Caption = "treeListColumn8";
            this.treeListColumn8.FieldName = "treeListColumn8";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.OptionsColumn.AllowEdit = false;
            this.treeListColumn8.OptionsColumn.AllowIncrementalSearch = false;
            this.treeListColumn8.OptionsColumn.AllowMove = false;
            this.treeListColumn8.OptionsColumn.ReadOnly = true;
            this.treeListColumn8.OptionsColumn.ShowCaption = false;
            this.treeListColumn8.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumn8.OptionsFilter.AllowFilter = false;
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 5;
            this.treeListColumn8.Width = 10;
            // 
            // treeListColumn9
            // 
            this.treeListColumn9.Caption = "treeListColumn9";
            this.treeListColumn9.FieldName = "treeListColumn9";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.OptionsColumn.AllowEdit = false;
            this.treeListColumn9.OptionsColumn.AllowIncrementalSearch = false;
            this.treeListColumn9.OptionsColumn.AllowMove = false;
            this.treeListColumn9.OptionsColumn.ReadOnly = true;
            this.treeListColumn9.OptionsColumn.ShowCaption = false;
            this.treeListColumn9.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumn9.OptionsFilter.AllowFilter = false;
            this.treeListColumn9.Visible = true;
            this.treeListColumn9.VisibleIndex = 6;
            this.treeListColumn9.Width = 10;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Caption = "treeListColumn7";
            this.treeListColumn7.FieldName = "treeListColumn7";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.OptionsColumn.AllowEdit = false;
            this.treeListColumn7.OptionsColumn.AllowIncrementalSearch = false;
            this.treeListColumn7.OptionsColumn.AllowMove = false;
            this.treeListColumn7.OptionsColumn.ReadOnly = true;
            this.treeListColumn7.OptionsColumn.ShowCaption = false;
            this.treeListColumn7.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumn7.OptionsFilter.AllowFilter = false;
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 7;
            this.treeListColumn7.Width = 8;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.ColumnEdit = this.rIbtnDelete;
            this.treeListColumn3.FieldName = "treeListColumn3";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 8;
            this.treeListColumn3.Width = 22;
            // 
            // rIbtnDelete
            // 
            this.rIbtnDelete.AutoHeight = false;
            this.rIbtnDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus)});
            this.rIbtnDelete.Name = "rIbtnDelete";
            this.rIbtnDelete.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Check";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // 清单筛选
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(468, 258);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.XhTypeList);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "清单筛选";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "筛选";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.XhTypeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rIbtnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
