/*
 * Shows a material catalogue: a combo box of catalogues, a class tree, and a tree list of the
 * materials in the selected class. Init resets the single CustomDrawAction, initialises
 * ProjectCache, selects the first catalogue and loads root classes through a new
 * MaterialNavigationManager; selecting a class fills tlRation. A double-click presses pnlAddKind's
 * AddClzcRow button and checks the kind recorded on the CustomDrawAction. Only when that kind is
 * AddClzcRow is a CustomCLZC built from the material and raised through AddCustomMat. Changing the
 * catalogue runs UnInit and then Init.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Data.Common.Utils;

using RaldaZa.QD2013.Data.Core.Material.Model;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using RaldaZa.QD2013.TemplateCenter;

namespace RaldaZa.QD2013.BaseNavigation
{
    public partial class MatNavigationFrm : BaseNavigationViewFrom
    {

        #region 初始化
        public string RationBH;
        /// <summary>
        /// Class rows loaded by GljPageInit. GengeralClass links them into a tree through 父工料机编码.
        /// </summary>
        DataTable dtClass;
        /// <summary>
        /// Materials of the selected class, rebuilt by each FillDetail call.
        /// </summary>
        DataTable dtDeTail;
        DataTable dtAllDeTail;
        /// <summary>
        /// Column layout passed to DBTableToTreeList. For 北京定额库 it comes from OfDatafiltManageConf;
        /// for any other catalogue it comes from operate, with each entry's ColumnName set to
        /// FMoney.
        /// </summary>
        List<TreeNodeData> treeList;
        MaterialNavigationManager operate;
        MaterialNavigationManager bcoperate;
        string _curClkName;

        /// <summary>
        /// 当前工料机定额库选中名称
        /// </summary>
        public string CurClkName
        {
            get
            {
                return _curClkName;
            }
            set
            {
                _curClkName = value;
            }
        }
        /// <summary>
        /// The last material built by a double-click. AddCustomMat receives this same object.
        /// </summary>
        CustomCLZC _customCLZC = null;
        public delegate void AddCustomMatHandler(CustomCLZC customClzc);
        /// <summary>
        /// Raised after a double-click whose recorded add kind is AddClzcRow. With no subscriber,
        /// the material is only kept in CustomCLZC.
        /// </summary>
        public event AddCustomMatHandler AddCustomMat;
        /// <summary>
        /// 选择的人材机
        /// </summary>
        public CustomCLZC CustomCLZC
        {
            get
            {
                return _customCLZC;
            }
            set
            {
                _customCLZC = value;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public MatNavigationFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 反初始化
        /// </summary>
        private void UnInit()
        {
            // Clears the catalogue choices and the material list. CbClk_SelectedIndexChanged runs
            // this before Init.
            this.CbClk.Items.Clear();
            this.tlRation.ClearNodes();
            this.tlRation.DataSource = null;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // The add-kind panel is hidden, and a fresh list with one CustomDrawAction replaces
            // any earlier one, so the double-click can always read _cdas[0].
            InvokeDataActionKindVisible = false;
            _cdas = new List<CustomDrawAction>();
            _cdas.Add(new CustomDrawAction());

            ProjectCache.InitCache();

            // Setting the index can raise CbClk_SelectedIndexChanged, which itself runs UnInit and
            // Init.
            if (this.CbClk.Items.Count > 0)
            {
                this.CbClk.SelectedIndex = 0;
            }

            // GljPageInit must run before dtClass is read on the next line.
            this.GljPageInit();
            if (this.dtClass.Rows.Count > 0)
            {
                this.GengergalClassData();
            }
        }

        /// <summary>
        /// Creates a new manager for catalogue clkName and keeps as classes the ClkFSonType rows
        /// whose parent code is -1.
        /// </summary>
        private void GljPageInit(string clkName = "")
        {
            this.operate = new MaterialNavigationManager();
            this.operate.Init(clkName);

            this.dtClass = this.operate.GetMainData(c => c.子父类型 == SupTypeEnm.ClkFSonType
                 && c.父工料机编码 == "-1");
        }


        /// <summary>
        /// Rebuilds the class tree inside BeginUpdate and EndUpdate. GengeralClass here never
        /// assigns selectedNode, so SelectedNode is set to null.
        /// </summary>
        private void GengergalClassData()
        {
            this.tvClass.BeginUpdate();
            this.tvClass.Nodes.Clear();
            TreeNode selectedNode = null;
            this.GengeralClass(this.tvClass.Nodes, ref selectedNode);
            this.tvClass.SelectedNode = selectedNode;
            this.tvClass.EndUpdate();


        }
        /// <summary>
        /// Roots are rows with a null parent code. Each deeper level takes rows whose 父工料机编码 equals
        /// the Tag (GljtId) of the owning node found by OwnerOf. For example, a node tagged 01 gets
        /// the rows whose parent code is 01. The node is added before recursing so OwnerOf can find
        /// it.
        /// </summary>
        private void GengeralClass(TreeNodeCollection nds, ref TreeNode selectedNode)
        {
            DataRow[] nodes;

            if (nds == this.tvClass.Nodes)
            {
                nodes = this.dtClass.Select("父工料机编码 is null");
            }
            else
            {
                string bh = OwnerOf(nds).Tag.ToString();
                // Quotes are doubled so the id stays inside the filter's string literal.
                nodes = this.dtClass.Select("父工料机编码='" + bh.Replace("'", "''") + "'");
            }

            foreach (DataRow row in nodes)
            {
                TreeNode nd = new TreeNode();
                nd.Text = row[ChildDataName.GljtName].ToString();
                nd.Tag = row[ChildDataName.GljtId].ToString();

                nds.Add(nd);
                this.GengeralClass(nd.Nodes, ref selectedNode);
            }
        }

        /// <summary>
        /// Loads the materials of class tn into tlRation. With no classes, the base data's root
        /// rows are taken and tn is not read. For the two 北京定额库 names, the ClkSonType rows whose
        /// parent code is tn's Tag are taken; for any other catalogue, the ClkFSonType rows with
        /// that parent code.
        /// </summary>
        private void FillDetail(TreeNode tn)
        {
            if (this.dtClass == null || dtClass.Rows.Count == 0)
            {
                this.dtDeTail = operate.operImpl.GetMainDataFromBase(i => i.子父类型 == SupTypeEnm.ClkFSonType
                   && i.父工料机编码 == "-1");
            }
            else if (CbClk.Text == "北京定额库" || CbClk.Text == "北京定额库(2026)")
                this.dtDeTail = this.operate.GetMainData(c => c.子父类型 == SupTypeEnm.ClkSonType
                    && c.父工料机编码 == tn.Tag.ToString());

            else
            {
                this.dtDeTail = this.operate.GetMainData(c => c.子父类型 == SupTypeEnm.ClkFSonType
                    && c.父工料机编码 == tn.Tag.ToString());
            }
            // IsBcCatalog compares the combo text with 北京定额库 alone, so the name with (2026) takes
            // the else branch here.
            if (IsBcCatalog)
            {
                RaldaZa.QD2013.BllOfConfig.OfDatafiltManageConf.DataConfigInit("确定");
                this.treeList = RaldaZa.QD2013.BllOfConfig.OfDatafiltManageConf.GetTreeNodeData();
            }
            else
            {
                this.treeList = this.operate.GetTreeNodeData();
                foreach (var t in treeList)
                {
                    t.ColumnName = ChildDataName.FMoney;
                }
            }

            this.tlRation.BeginUnboundLoad();
            this.tlRation.ClearNodes();
            // Columns past the first 21 are dropped before the rebuild. After each RemoveAt the
            // index steps back, so i stays at 21 until only 21 columns remain. For example, 24
            // columns give three removals at index 21.
            if (tlRation.Columns.Count > 21)
            {
                for (int i = 21; i < tlRation.Columns.Count; i++)
                {
                    tlRation.Columns.RemoveAt(i);
                    i--;
                }
            }
            RaldaZa.QD2013.BaseNavigation.CommonOper.DBTableToTreeList(this.tlRation, this.treeList, this.dtDeTail);
            // Each table column past the tree list's count gets a visible column named after it.
            // With 23 table columns and 21 tree columns, table columns 21 and 22 are added.
            if (this.dtDeTail.Columns.Count > this.tlRation.Columns.Count) // 新增自定义列的处理
            {
                for (int i = this.tlRation.Columns.Count; i < this.dtDeTail.Columns.Count; i++)
                {
                    this.tlRation.Columns.AddVisible(dtDeTail.Columns[i].ColumnName);
                }
            }

            this.tlRation.EndUnboundLoad();
        }
        #endregion 初始化


        /// <summary>
        /// The combo text must match exactly. Any other text, including the name with (2026), gives
        /// false.
        /// </summary>
        public bool IsBcCatalog
        {
            get
            {
                switch (this.CbClk.Text)
                {
                    case "北京定额库":
                        return true;
                    default:
                        return false;
                }
            }
        }
        #region 事件处理方法
        /// <summary>
        /// Focus is moved to CbClk before the class's materials are loaded.
        /// </summary>
        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
           
            this.CbClk.Focus();

            this.FillDetail(e.Node);




        }

        private bool GetClassBH(string pString, string pCondition)
        {
            for (int i = 0; i < this.tvClass.Nodes.Count; i++)
            {
                if (this.tvClass.Nodes.Find(pString, true)[0].Tag.ToString() == pCondition)
                {
                    this.tvClass.SelectedNode = this.tvClass.Nodes.Find(pString, true)[0];
                    return true;
                }
                else if (this.tvClass.Nodes[i].Nodes.Count > 0)
                {
                    bool b = GetClassBH(this.tvClass.Nodes[i].Nodes[0].Text, pCondition);
                    if (b) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Focuses the material whose GljBh equals pBH. An empty list or no match leaves the focus
        /// unchanged.
        /// </summary>
        private void SelectedTreeListNode(string pBH)
        {
            if (this.tlRation.Nodes.Count > 0)
            {
                var node = this.tlRation.FindNodeByFieldValue(ChildDataName.GljBh, pBH);
                if (node != null)
                {
                    tlRation.FocusedNode = node;
                }
            }
        }

        private void tvClass_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            this.txtSearch.Focus();
        }

        private void tvClass_Leave(object sender, EventArgs e)
        {
            this.txtSearch.Focus();
        }

        /// <summary>
        /// Paints the row indicator under the mouse pointer in the Info colour. The pointer is
        /// mapped into tlRation's coordinates each time an indicator is drawn.
        /// </summary>
        private void tlRation_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            TreeListHitInfo hitInfo = this.tlRation.CalcHitInfo(this.tlRation.PointToClient(Control.MousePosition));
            if (hitInfo.HitInfoType == HitInfoType.RowIndicator && hitInfo.Node == e.Node)
            {
                e.Appearance.BackColor = Color.FromKnownColor(KnownColor.Info);
            }
        }
        #endregion 事件处理方法

        #region 自定义委托方法
        /// <summary>
        /// Reads the code, name, unit and price of the focused material and stores its
        /// AdjustCoefficient in ProjectCache. It then presses pnlAddKind's AddClzcRow button and
        /// checks the kind that pnlAddKind_KindBtnClick recorded on _cdas[0]. Only for AddClzcRow
        /// is a CustomCLZC made, with the price passed twice followed by 1, and then raised to
        /// AddCustomMat.
        /// </summary>
        private void tlRation_DoubleClick(object sender, EventArgs e)
        {
            CustomDrawAction cda = (CustomDrawAction)_cdas[0];
            if (tlRation.FocusedColumn == null || tlRation.FocusedNode == null)
            {
                return;
            }
            string gljtBh = tlRation.FocusedNode.GetValue(ChildDataName.GljBh).ToString(); //工料机编号
            string gljtMc = tlRation.FocusedNode.GetValue(ChildDataName.GljName).ToString();  //工料机名称
            string gljtDw = tlRation.FocusedNode.GetValue(ChildDataName.GljDw).ToString();  //工料机单位
            decimal gljtZsdj = Convert.ToDecimal(tlRation.FocusedNode.GetValue(ChildDataName.FMoney));   //工料机单价

            // The ratio is written before the add-kind check, so it stays set even when the call
            // stops there.
            ProjectCache.Instance.ProjectRevisedRatio = decimal.Parse(tlRation.FocusedNode.GetValue("AdjustCoefficient").ToString());//指定材料调整系数
            pnlAddKind.PnKindBtnClick(RaldaZa.QD2013.Model.InvokeResultKind.AddClzcRow);
            if (cda.InvokeRes != RaldaZa.QD2013.Model.InvokeResultKind.AddClzcRow)
            {
                return;
            }
            if (cda.InvokeRes == RaldaZa.QD2013.Model.InvokeResultKind.AddClzcRow)
            {
                _customCLZC = new CustomCLZC(gljtBh, gljtMc, gljtDw, gljtZsdj, gljtZsdj, 1);
            }
            if (this.AddCustomMat != null)
            {
                this.AddCustomMat(_customCLZC);
            }
        }

        /// <summary>
        /// When any row of the bound table has a non-null gljflag, the visible column captioned
        /// 工料机单价 gets a red header with text centred both ways. Handled stops the default header
        /// drawing.
        /// </summary>
        private void tlRation_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
            if (e.Column != null && e.Column.Caption == "工料机单价" && e.Column.Visible)
            {
                DataRow[] rowAry = (this.tlRation.DataSource as DataTable).Select("gljflag is not null");
                if (rowAry.Length > 0)
                {
                    e.Appearance.BackColor = Color.Red;


                    e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);

                    e.Appearance.TextOptions.VAlignment = VertAlignment.Center;//上下
                    e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;//左右
                    e.Appearance.DrawString(e.Cache, "工料机单价", e.Bounds);
                    e.Handled = true;

                }
            }
        }
        #endregion 自定义委托方法

        #region 组合检索工料机
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Acts only on a right double or triple click on a node that has a child, that is, some
        /// node's sys_pId equals its sys_Id. The expanded state of that first child decides whether
        /// the focused node is collapsed or expanded.
        /// </summary>
        private void MouseEventHandler(object sender, MouseEventArgs e)
        {
            var htInfo = tlRation.CalcHitInfo(e.Location);
            if (htInfo.Node == null) return;

            var id = htInfo.Node.GetValue(TreeColumnName.sys_Id);
            var node = tlRation.FindNodeByFieldValue(TreeColumnName.sys_pId, id);
            if (node != null)
            {
                // By operator precedence this returns unless the button is the right one and the
                // click count is 2 or 3.
                if (e.Button != MouseButtons.Right || (e.Clicks != 2) && (e.Clicks != 3)) return;
                if (node.Expanded)
                    tlRation.FocusedNode.Collapse();
                else
                    tlRation.FocusedNode.Expand();
            }
        }



        /// <summary>
        /// Choosing another catalogue reloads everything: UnInit clears and Init rebuilds.
        /// </summary>
        private void CbClk_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UnInit();
            this.Init();
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList tlRation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlLeftTop;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TreeView tvClass;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlLeftBottom;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnlMain;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private InvokeDataActionKindPanle pnlAddKind;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox CbClk;

        /// <summary>
        /// 调用动作：Init 放入一个，双击材料时看它从添加方式面板得到的结果
        /// </summary>
        private List<CustomDrawAction> _cdas;

        public bool InvokeDataActionKindVisible
        {
            set
            {
                pnlAddKind.Visible = value;
            }
            get
            {
                return pnlAddKind.Visible;
            }
        }

        /// <summary>
        /// 类别树中子节点为 nds 的节点
        /// </summary>
        private TreeNode OwnerOf(TreeNodeCollection nds)
        {
            // Depth-first search with an explicit stack. Collections are compared by reference,
            // and null comes back when no node owns nds.
            Stack<TreeNode> nodes = new Stack<TreeNode>(this.tvClass.Nodes.Cast<TreeNode>());
            while (nodes.Count > 0)
            {
                TreeNode node = nodes.Pop();
                if (node.Nodes == nds)
                {
                    return node;
                }
                foreach (TreeNode child in node.Nodes)
                {
                    nodes.Push(child);
                }
            }
            return null;
        }

        /// <summary>
        /// 添加方式面板点下的结果记在当前的调用动作上
        /// </summary>
        private void pnlAddKind_KindBtnClick(RaldaZa.QD2013.Model.InvokeResultKind kind)
        {
            // Before Init has created _cdas, a pressed kind is dropped.
            if (_cdas != null && _cdas.Count > 0)
            {
                _cdas[0].InvokeRes = kind;
            }
        }

        /// <summary>
        /// The catalogue choice and class tree (left, with its title) and the search box above the
        /// material list (right), with the panel that chooses how a picked material is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlRation = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlLeftTop = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tvClass = new System.Windows.Forms.TreeView();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlLeftBottom = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlAddKind = new InvokeDataActionKindPanle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CbClk = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            //
            // tlRation
            //
            this.treeListColumn1.Caption = "编号";
            this.treeListColumn1.FieldName = ChildDataName.GljBh;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.Width = 90;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = ChildDataName.GljName;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.Width = 200;
            this.treeListColumn3.Caption = "单位";
            this.treeListColumn3.FieldName = ChildDataName.GljDw;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.Width = 50;
            this.treeListColumn4.Caption = "单价";
            this.treeListColumn4.FieldName = ChildDataName.FMoney;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.Width = 70;
            this.treeListColumn5.Caption = "调整系数";
            this.treeListColumn5.FieldName = "AdjustCoefficient";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.Width = 70;
            this.treeListColumn6.FieldName = TreeColumnName.sys_Id;
            this.treeListColumn6.Visible = false;
            this.treeListColumn7.FieldName = TreeColumnName.sys_pId;
            this.treeListColumn7.Visible = false;
            this.treeListColumn8.FieldName = "gljflag";
            this.treeListColumn8.Visible = false;
            this.tlRation.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4,
                this.treeListColumn5, this.treeListColumn6, this.treeListColumn7, this.treeListColumn8 });
            this.tlRation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlRation.Name = "tlRation";
            this.tlRation.OptionsBehavior.Editable = false;
            this.tlRation.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.tlRation_CustomDrawNodeIndicator);
            this.tlRation.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.tlRation_CustomDrawColumnHeader);
            this.tlRation.DoubleClick += new System.EventHandler(this.tlRation_DoubleClick);
            this.tlRation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseEventHandler);
            //
            // search box above the list
            //
            this.lblSearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Text = "查找";
            this.lblSearch.Width = 40;
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.panel6.Controls.Add(this.txtSearch);
            this.panel6.Controls.Add(this.lblSearch);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Height = 24;
            this.panel6.Name = "panel6";
            this.pnlAddKind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAddKind.Name = "pnlAddKind";
            this.pnlAddKind.KindBtnClick += new InvokeDataActionKindPanle.KindBtnClickHandler(this.pnlAddKind_KindBtnClick);
            this.panel4.Controls.Add(this.tlRation);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.pnlMain.Controls.Add(this.panel4);
            this.pnlMain.Controls.Add(this.pnlAddKind);
            this.pnlMain.Controls.Add(this.panel6);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            //
            // catalogue choice and class tree on the left
            //
            this.CbClk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CbClk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbClk.Name = "CbClk";
            this.CbClk.SelectedIndexChanged += new System.EventHandler(this.CbClk_SelectedIndexChanged);
            this.panel1.Controls.Add(this.CbClk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Height = 24;
            this.panel1.Name = "panel1";
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Height = 22;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "工料机类别";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tvClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvClass.HideSelection = false;
            this.tvClass.Name = "tvClass";
            this.tvClass.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvClass_AfterSelect);
            this.tvClass.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvClass_BeforeSelect);
            this.tvClass.Leave += new System.EventHandler(this.tvClass_Leave);
            this.panel5.Controls.Add(this.tvClass);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Name = "panel5";
            this.pnlLeftTop.Controls.Add(this.panel5);
            this.pnlLeftTop.Controls.Add(this.lblTitle);
            this.pnlLeftTop.Controls.Add(this.panel1);
            this.pnlLeftTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeftTop.Name = "pnlLeftTop";
            this.pnlLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLeftBottom.Height = 0;
            this.pnlLeftBottom.Name = "pnlLeftBottom";
            this.pnlLeft.Controls.Add(this.pnlLeftTop);
            this.pnlLeft.Controls.Add(this.pnlLeftBottom);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Width = 180;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitter1.Name = "splitter1";
            this.panel2.Controls.Add(this.pnlMain);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.pnlLeft);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            //
            // MatNavigationFrm
            //
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.panel2);
            this.Name = "MatNavigationFrm";
            this.Text = "工料机导航";
            this.ResumeLayout(false);
        }
    }
}
