/*
 * Shows the current project's catalog tree for automatic conversion, and runs AutoHsHelper's
 * checks, repairs and conversions over a list of AutoHsElement. The form fills tlItems from an
 * XmSelector. It refills a cell's combo editor each time an editor opens, paints element rows red,
 * and passes its element list to the helper from its buttons. AutoHsHelper keeps static state: a
 * repair table that Init or TestInit fills and that the inspectors and GetAutoHsItem read, plus
 * the AutoHsElements and RunConversion that DoAutoHsAction needs. The workspace and both element
 * lists must be set before the buttons are used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Repository;
using NPOI;
using RaldaZa.QD2013.Model.材料;
using System.Dynamic;

namespace RaldaZa.QD2013.QdViewShare
{
    public partial class AutoHsForm : Form
    {
        /// <summary>
        /// Created by the first Init call and reused afterwards. Its CatalogTree supplies the root
        /// nodes of tlItems, and its QdData.ProjectTdt supplies the TDID choices built in
        /// tlItems_ShowingEditor.
        /// </summary>
        private XmSelector _selector;
        /// <summary>
        /// Backing field of WorkSpace. Its CurrentProject is what Init loads into the selector,
        /// what btnOK_Click converts and refreshes, and what the double click inspects.
        /// </summary>
        private IDocumentWorkspace workspace;

        /// <summary>
        /// The elements that are painted red and handed to the check and repair actions. The
        /// property setter never stores null, but until the property is set this stays null, and
        /// the draw handler enumerates it for every non-root cell.
        /// </summary>
        private List<AutoHsElement> _autoHsElements;

        private float beginColumnX;

        private IContainer components;
        private XmSelectionControl xmSelectionControl1;
        private GroupBox groupBox1;
        private Panel panel1;
        /// <summary>
        /// Handlers read this tree's records back with GetDataRecordByNode. The catalog lookup and
        /// the selector callbacks cast them to XmNode, while the editor and double-click handlers
        /// cast them to XmItem.
        /// </summary>
        private cxTreeList tlItems;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn13;
        private TreeListColumn treeListColumn14;
        private TreeListColumn treeListColumn15;
        private Panel panel3;
        private TreeListColumn treeListColumn16;
        private TreeListColumn treeListColumn17;
        private TreeListColumn treeListColumn18;
        private TreeListColumn treeListColumn19;
        private TreeListColumn treeListColumn20;
        private TreeListColumn treeListColumn21;
        private TreeListColumn treeListColumn22;
        private TreeListColumn treeListColumn36;
        private TreeListColumn treeListColumn37;
        private TreeListColumn treeListColumn38;
        private TreeListColumn treeListColumn39;
        private TreeListColumn treeListColumn40;
        private TreeListColumn treeListColumn42;
        private TreeListColumn treeListColumn43;
        private TreeListColumn treeListColumn44;
        private TreeListColumn treeListColumn45;
        private TreeListColumn treeListColumn41;
        private TreeListColumn treeListColumn23;
        private TreeListColumn treeListColumn24;
        private TreeListColumn treeListColumn25;
        private TreeListColumn treeListColumn26;
        private TreeListColumn treeListColumn27;
        private TreeListColumn treeListColumn28;
        private TreeListColumn treeListColumn29;
        private TreeListColumn treeListColumn30;
        private TreeListColumn treeListColumn31;
        private TreeListColumn treeListColumn32;
        private TreeListColumn treeListColumn33;
        private TreeListColumn treeListColumn34;
        private TreeListColumn treeListColumn35;
        private TreeListColumn treeList444;
        private TreeListColumn treeListColumn47;
        private TreeListColumn treeListColumn48;
        private TreeListColumn treeListColumn49;
        private TreeListColumn treeListColumn50;
        private TreeListColumn treeListColumn52;
        private TreeListColumn treeListColumn53;
        private TreeListColumn treeListColumn54;
        private TreeListColumn treeListColumn55;
        private TreeListColumn treeListColumn51;
        private Panel panel2;
        private TreeListColumn treeListColumn75;
        private TreeListColumn treeListColumn76;
        private TreeListColumn treeListColumn77;
        private TreeListColumn treeListColumn78;
        private TreeListColumn treeListColumn79;
        private TreeListColumn treeListColumn81;
        private TreeListColumn treeListColumn82;
        private TreeListColumn treeListColumn83;
        private TreeListColumn treeListColumn84;
        private TreeListColumn treeListColumn80;
        /// <summary>
        /// Choices for the TDID column. Each time an editor opens, only its first entry is removed
        /// before new ones are inserted at the front, so entries left from earlier openings stay
        /// further down the list.
        /// </summary>
        private RepositoryItemComboBox cmbTonId;
        private TreeListColumn treeListColumn46;
        private TreeListColumn treeListColumn56;
        private TreeListColumn treeListColumn57;
        private TreeListColumn treeListColumn58;
        private TreeListColumn treeListColumn59;
        private TreeListColumn treeListColumn60;
        private TreeListColumn treeListColumn61;
        private TreeListColumn treeListColumn62;
        private TreeListColumn treeListColumn63;
        private TreeListColumn treeListColumn64;
        private TreeListColumn treeListColumn65;
        private TreeListColumn treeListColumn66;
        private TreeListColumn treeListColumn67;
        private TreeListColumn treeListColumn68;
        private TreeListColumn treeListColumn69;
        private TreeListColumn treeListColumn70;
        private TreeListColumn treeListColumn71;
        private TreeListColumn treeListColumn72;
        private TreeListColumn treeListColumn73;
        private TreeListColumn treeListColumn74;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        /// <summary>
        /// Choices for the TonType column. They are cleared and rebuilt on every editor opening, so
        /// no entries carry over between items.
        /// </summary>
        private RepositoryItemComboBox cmbTonType;
        /// <summary>
        /// Choices for the SzType column. They are cleared and rebuilt on every editor opening,
        /// based on the item's Xzq.
        /// </summary>
        private RepositoryItemComboBox cmbSzType;
        private RepositoryItemComboBox cmbTld;
        /// <summary>
        /// Choices for the Slbh column. Its first two entries are swapped out for each item's Gclx.
        /// </summary>
        private RepositoryItemComboBox cmbSlbh;
        /// <summary>
        /// Choices for the Szlj column. Its first entry is removed and the Gclx-specific list is
        /// inserted at indexes from 0 upward.
        /// </summary>
        private RepositoryItemComboBox cmbSzlj;
        private Button btnInspect;
        private TreeListColumn treeListColumn85;
        private TreeListColumn treeListColumn86;
        private TreeListColumn treeListColumn87;
        private TreeListColumn treeListColumn88;
        private TreeListColumn treeListColumn89;
        private TreeListColumn treeListColumn94;
        private TreeListColumn treeListColumn90;
        private Button btnRepair;
        private Button btnOK;
        private Button btnClose;
        private TreeListColumn treeListColumn91;
        private TreeListColumn treeListColumn92;
        private TreeListColumn treeListColumn93;
        private TreeListColumn treeListColumn95;
        private TreeListColumn treeListColumn96;
        private TreeListColumn treeListColumn98;
        private TreeListColumn treeListColumn97;
        private TreeListColumn treeListColumn99;
        private TreeListColumn treeListColumn100;
        private RepositoryItemComboBox cbbRepairBy;
        private TreeListColumn treeListColumn101;
        private TreeListColumn treeListColumn102;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand8;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand13;

        /// <summary>
        /// Must be set before Init, btnOK_Click or a double click, which read CurrentProject
        /// and CurrentProject from it without a null check.
        /// </summary>
        public IDocumentWorkspace WorkSpace
        {
            get { return workspace; }
            set
            {
                // The setter only stores the value and reloads nothing. Init has to run again for
                // the selector and tree to follow a new workspace.
                workspace = value;
            }
        }


        /// <summary>
        /// Builds the controls only. The selector and the tree's content come later, from Init.
        /// </summary>
        public AutoHsForm()
        {
            InitializeComponent();
        }

        #region 历史遗留问题


        /// <summary>
        /// Points the selector at the current project and rebuilds tlItems from the roots of its
        /// catalog tree. The first call creates the selector, subscribes its value callbacks and
        /// hides and disables the tree. Later calls reuse the selector and leave the tree's Enabled
        /// and Visible state as it is.
        /// </summary>
        public void Init(int kind)
        {
            // 保证对象没有被创建
            if (_selector == null)
            {

                // 创建对象
                _selector = new XmSelector();


                // Subscribing inside the null check attaches each callback once, however often
                // Init runs. A repeated subscription would run the handler once per attachment.
                _selector.OnGetNodeValue += new GetNodeValueEventHandler(DoOnGetNodeValue);
                _selector.OnSetNodeValue += new SetNodeValueEventHandler(DoOnSetNodeValue);
                tlItems.Enabled = false;
                tlItems.Visible = false;

            }

            // Runs on every call, so a workspace changed since the last call is picked up here.
            // workspace must be non-null at this point.
            _selector.SetQdData(workspace.CurrentProject);
            _selector.SetXmDataNewStatus();


            // BeginUpdate with EndUpdate in finally: the tree redraws once after all roots are
            // added, and it is released even when building a node throws.
            tlItems.BeginUpdate();
            try
            {
                // 清空选择器的内容
                this.tlItems.Nodes.Clear();
                // 批量添加节点
                List<TreeListNode> lst = new List<TreeListNode>();
                // Builds one TreeListNode per root catalog node and adds them as one batch.
                foreach (XmNode node in this._selector.CatalogTree.Nodes)
                {
                    lst.Add(node.CreateTreeListNode());
                }
                this.tlItems.AppendNodes(lst, false);
            }
            finally
            {
                tlItems.EndUpdate();
            }

            // Runs after EndUpdate, so every level of the freshly loaded tree opens at once.
            this.tlItems.ExpandAll();
        }

        public cxTreeList Tree
        {
            get
            {
                return tlItems;
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the tree from the scope chosen in xmSelectionControl1. When nothing is
        /// selected, or the selection is not an XmNode (the as cast gives null), every catalog root
        /// is loaded. Otherwise only the selected node is added, shown collapsed.
        /// </summary>
        private void LoadXmItem()
        {
            // 加载清单项目的默认设置 
            XmNode selectNode = xmSelectionControl1.SelectedItem as XmNode;

            tlItems.BeginUpdate();
            try
            {
                // 清空选择器的内容
                this.tlItems.Nodes.Clear();
                // 批量添加节点

                if (selectNode == null)
                {
                    List<TreeListNode> lst = new List<TreeListNode>();
                    foreach (XmNode node in this._selector.CatalogTree.Nodes)
                    {
                        lst.Add(node.CreateTreeListNode());
                    }
                    this.tlItems.AppendNodes(lst, false);
                }
                else
                {
                    // The selected node becomes the tree's only entry, and its children stay
                    // hidden until it is expanded.
                    this.tlItems.AppendNode(selectNode.CreateTreeListNode(), null).Expanded = false;

                }
            }
            finally
            {
                tlItems.EndUpdate();
            }
        }

        /// <summary>
        /// Linear search among the children of the first root for the node whose XmNode.TagInfo
        /// equals catalog, compared with ==. It returns null when no child matches. The tree needs
        /// at least one root, and each child scanned must carry an XmNode, or the cast throws.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode IsSameCalatagNode(GcCatalog catalog)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in tlItems.Nodes[0].Nodes)
            {
                if (((XmNode)tlItems.GetDataRecordByNode(node)).TagInfo == catalog)
                    return node;

            }
            return null;
        }

        private void xmSelectionControl1_SectionChange(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Builds a backslash-joined path from the top of the tree down to the catalog two levels
        /// above fxgc. Example: the catalog C is a child of root R, so s starts as "C", one step up
        /// gives "R\C", and R has no parent, so "R\C" is returned. The catalog must be a child of
        /// the first root, because the walk starts from the node found there.
        /// </summary>
        private string GetCalatagPath(Fxgc fxgc)
        {
            // fxgc's grandparent must be a GcCatalog, or the cast throws.
            GcCatalog catalog = (GcCatalog)fxgc.Parent.Parent;
            string s = catalog.Name;
            TreeListNode node = IsSameCalatagNode(catalog);

            // Each step up prepends the parent's TagInfo name, so the root's name ends up first.
            while (node.ParentNode != null)
            {
                node = node.ParentNode;
                s = ((XmNode)tlItems.GetDataRecordByNode(node)).TagInfo.Name + "\\" + s;
            }
            return s;

        }

        /// <summary>
        /// Root nodes are left as they are. Level-1 nodes get a light sky blue BackColor2. Any
        /// non-root node whose record is the Element of one of the form's elements gets red, and
        /// red wins over blue because it is set afterwards.
        /// </summary>
        private void tlItems_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node.ParentNode != null)
            {
                if (e.Node.Level == 1)
                {
                    e.Appearance.BackColor2 = Color.LightSkyBlue;

                }
                // Every element is checked on each cell draw, so the cost grows with the number of
                // elements times the number of visible cells.
                foreach (var item in _autoHsElements)
                {
                    if (e.Node != null && item.Element == e.Node.TreeList.GetDataRecordByNode(e.Node))
                    {

                        e.Appearance.BackColor2 = Color.Red;
                    }
                }

            }
        }

        private void tlItems_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {

        }

        /// <summary>
        /// Runs before an editor opens on the focused cell and refills the combo that belongs to
        /// the focused column, based on the focused item. Items with no Parent get no change, and
        /// e.Cancel is never set, so the editor always opens. The record must be an XmItem, or the
        /// cast throws.
        /// </summary>
        private void tlItems_ShowingEditor(object sender, CancelEventArgs e)
        {
            XmItem xItem = (XmItem)tlItems.FocusedNode.TreeList.GetDataRecordByNode(tlItems.FocusedNode);

            if (xItem.Parent != null) //父节点
            {
                // TonType values 0 to 6 follow the labels in the branch comments, in the same
                // order that the TonType combo lists them in full. Values outside that range leave
                // cmbTonId as it is.
                if (tlItems.FocusedColumn.FieldName == "TDID")
                {
                    switch (xItem.TonType)
                    {
                        // 统调
                        case 0:
                            {

                                // Removing index 0 and inserting at index 0 swaps the head entry.
                                // For example, editing an item with TonType 0 and then one with
                                // TonType 1 leaves 租赁 in place of 统调.
                                if (cmbTonId.Items.Count > 0)
                                {
                                    cmbTonId.Items.RemoveAt(0);
                                }

                                cmbTonId.Items.Insert(0, "统调");


                                break;
                            }
                        // 租赁
                        case 1:
                            {

                                if (cmbTonId.Items.Count > 0)
                                {
                                    cmbTonId.Items.RemoveAt(0);
                                }
                                cmbTonId.Items.Insert(0, "租赁");


                                break;
                            }
                        // 变电所号
                        case 2:
                            {
                                // The item must be a GcItem here, or the cast throws.
                                GcItem gcItem
                                        = ((GcItem)xItem);


                                // A null Xzq falls back to an empty string, so the query then
                                // looks for a node named just 电网.
                                string szxz = "";// 设置所在行政


                                if (gcItem.Xzq != null)
                                {
                                    szxz = gcItem.Xzq;
                                }



                                // Finds top-level energy nodes named Xzq + 电网 (Xzq 一区 gives 一区电网)
                                // that have an EnergyNode child named 变电所, and yields that child
                                // through the Nodes indexer.
                                var cmbValues =
                                    from p in this._selector.QdData.ProjectTdt.EnergyNodes
                                    where
                                    p.Name == szxz + "电网"
                                    &&
                                    p.Nodes.OfType<EnergyNode>().FirstOrDefault(q => q.Name == "变电所") != null
                                    select p.Nodes["变电所"];


                                if (cmbTonId.Items.Count > 0)
                                {
                                    cmbTonId.Items.RemoveAt(0);
                                }
                                // Each substation found is inserted at the head, so they end up in
                                // reverse order of enumeration. Only one old entry was removed,
                                // however many are added.
                                foreach (EnergyNode item in cmbValues)
                                {
                                    foreach (EnergyNode item1 in item.Nodes)
                                    {
                                        cmbTonId.Items.Insert(0, item1.FullName);
                                    }

                                }
                                break;
                            }
                        // 线路名称
                        case 3:
                            {

                                if (cmbTonId.Items.Count > 0)
                                {
                                    cmbTonId.Items.RemoveAt(0);
                                }

                                // Takes top-level nodes named 变电所 and their child of the same
                                // name. Each entry is that child's FullName, then -出线, its child
                                // count plus one, and -线路. A child with 2 nodes gives
                                // FullName-出线3-线路.
                                foreach (var item1 in _selector.QdData.ProjectTdt.EnergyNodes.OfType<EnergyNode>().Where(p => p.Name == "变电所").Select(q => q.Nodes[q.Name]))
                                {
                                    cmbTonId.Items.Insert(0, item1.FullName + "-出线" + (item1.Nodes.Count + 1) + "-" + "线路");
                                }

                                break;
                            }
                        // 配变台区
                        case 4:
                            {
                                // Same Xzq lookup as the 变电所号 case, but here the 配变 child of the
                                // matching 电网 node is taken.
                                GcItem gcItem
                                       = ((GcItem)xItem);


                                string szxz = "";// 设置所在行政

                                if (gcItem.Xzq != null)
                                {
                                    szxz = gcItem.Xzq;
                                }

                                var cmbValues =
                                    from p in this._selector.QdData.ProjectTdt.EnergyNodes
                                    where
                                    p.Name == szxz + "电网"
                                    && p.Nodes.OfType<EnergyNode>().FirstOrDefault(q => q.Name == "配变") != null
                                    select p.Nodes["配变"];


                                if (cmbTonId.Items.Count > 0)
                                {
                                    cmbTonId.Items.RemoveAt(0);
                                }

                                foreach (EnergyNode item in cmbValues)
                                {
                                    foreach (EnergyNode item1 in item.Nodes)
                                    {
                                        // Each transformer adds 配变, its child count plus one, and
                                        // -台区. A transformer with no children gives 配变1-台区. Its
                                        // own name is not included.
                                        cmbTonId.Items.Insert(0, "配变" + (item1.Nodes.Count + 1) + "-" + "台区");
                                    }
                                }

                                break;


                            }
                        // 电缆网络
                        case 5:
                            {


                                if (cmbTonId.Items.Count > 0)
                                {
                                    cmbTonId.Items.RemoveAt(0);
                                }

                                cmbTonId.Items.Insert(0, "电缆网络");


                                break;
                            }
                        // 架空网络
                        case 6:
                            {

                                if (cmbTonId.Items.Count > 0)
                                {
                                    cmbTonId.Items.RemoveAt(0);
                                }


                                cmbTonId.Items.Insert(0, "架空网络");

                                break;
                            }

                    }
                }

                // An 一区 item may pick any of three zones or 不计入数量; any other item gets only 二区 and
                // 三区. The item must be a GcItem for the cast.
                if (tlItems.FocusedColumn.FieldName == "SzType")
                {
                    if (((GcItem)xItem).Xzq == "一区")
                    {
                        cmbSzType.Items.Clear();
                        cmbSzType.Items.Add("一区");
                        cmbSzType.Items.Add("二区");
                        cmbSzType.Items.Add("三区");
                        cmbSzType.Items.Add("不计入数量");
                    }
                    else
                    {
                        cmbSzType.Items.Clear();
                        cmbSzType.Items.Add("二区");
                        cmbSzType.Items.Add("三区");
                    }
                }
                // The choices depend on Gclx. Only the old first entry is removed, and the new
                // list fills indexes from 0 upward, so entries beyond it from earlier openings
                // remain after the new ones. Gclx -1 and 6 leave the list as it is.
                if (tlItems.FocusedColumn.FieldName == "Szlj")
                {
                    switch (((GcItem)xItem).Gclx)
                    {
                        case 0:
                            {
                                if (cmbSzlj.Items.Count > 0)
                                {
                                    cmbSzlj.Items.RemoveAt(0);
                                }
                                cmbSzlj.Items.Insert(0, "10kV配出线路-变电所-发电厂");
                                cmbSzlj.Items.Insert(1, "其它");
                                cmbSzlj.Items.Insert(2, "主干线-电源点(公用线路-公用线路)");
                                cmbSzlj.Items.Insert(3, "公用主干线-公用配变(公用线路-变压器)");
                                cmbSzlj.Items.Insert(4, "公用支线-公用配变(公用线路-变压器)");
                                cmbSzlj.Items.Insert(5, "公用主干线-用户受电设备及明球散光灯(公用线路-公用配变)");
                                cmbSzlj.Items.Insert(6, "公用支线-用户受电设备及明球散光灯(公用线路-公用配变)");

                                break;
                            }
                        case 1:
                            {

                                if (cmbSzlj.Items.Count > 0)
                                {
                                    cmbSzlj.Items.RemoveAt(0);
                                }
                                cmbSzlj.Items.Insert(0, "10kV配出线路-变电所-架空网络-台区");
                                cmbSzlj.Items.Insert(1, "10kV配出线路-变电所-电缆网络-台区");
                                cmbSzlj.Items.Insert(2, "10kV支路-高压开关柜-架空网络-台区");
                                cmbSzlj.Items.Insert(3, "10kV支路-高压开关柜-电缆网络-台区");
                                cmbSzlj.Items.Insert(4, "其它");

                                break;
                            }

                        case 2:
                            {

                                if (cmbSzlj.Items.Count > 0)
                                {
                                    cmbSzlj.Items.RemoveAt(0);
                                }
                                cmbSzlj.Items.Insert(0, "10kV");
                                cmbSzlj.Items.Insert(1, "380/220V");
                                cmbSzlj.Items.Insert(2, "其它");

                                break;
                            }
                        case 3:
                            {
                                if (cmbSzlj.Items.Count > 0)
                                {
                                    cmbSzlj.Items.RemoveAt(0);
                                }
                                cmbSzlj.Items.Insert(0, "变压器容量");
                                cmbSzlj.Items.Insert(1, "10kV柱上充气式变压器(断路器)");


                                ((GcItem)xItem).Gclx = 3;
                                break;
                            }
                        case 4:
                            {
                                if (cmbSzlj.Items.Count > 0)
                                {
                                    cmbSzlj.Items.RemoveAt(0);
                                }
                                cmbSzlj.Items.Insert(0, "(工程量)10kV架空线路-380/220V架空线路及公用配变");
                                ((GcItem)xItem).Gclx = 4;
                                break;
                            }
                        case 5:
                            {
                                if (cmbSzlj.Items.Count > 0)
                                {
                                    cmbSzlj.Items.RemoveAt(0);
                                }
                                cmbSzlj.Items.Insert(0, "(工程量)10kV架空线路-10kV架空绝缘线路及公用配变");
                                ((GcItem)xItem).Gclx = 5;
                                break;
                            }
                        case -1:
                            break;
                        case 6:
                            break;
                        default:
                            {
                                if (!(xItem is GcItem))
                                    return;
                                break;
                            }
                    }
                }

                // Each branch that changes the list removes two head entries when any exist. So
                // the list must hold either no entries or at least two, or the second RemoveAt
                // throws.
                if (tlItems.FocusedColumn.FieldName == "Slbh")
                {
                    switch (((GcItem)xItem).Gclx)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 4:
                        case 5:
                            {
                                if (cmbSlbh.Items.Count > 0)
                                {
                                    cmbSlbh.Items.RemoveAt(0);
                                    cmbSlbh.Items.RemoveAt(0);
                                }

                                cmbSlbh.Items.Insert(0, "(工程量)单相计量");
                                // Both inserts go to index 0, so 三相计量 ends up first and 单相计量
                                // second.
                                cmbSlbh.Items.Insert(0, "(工程量)三相计量");

                                break;
                            }
                        case 3:
                            {
                                if (cmbSlbh.Items.Count > 0)
                                {
                                    cmbSlbh.Items.RemoveAt(0);
                                    cmbSlbh.Items.RemoveAt(0);
                                }
                                // These inserts use indexes 0 and 1, so 50kVA以下 comes first.
                                cmbSlbh.Items.Insert(0, "50kVA以下");
                                cmbSlbh.Items.Insert(1, "50~100kVA");
                                break;
                            }
                        case 6:
                            break;
                        case -1:
                            break;
                        default:
                            {
                                if (!(xItem is GcItem))
                                {
                                    if (cmbSlbh.Items.Count > 0)
                                    {
                                        cmbSlbh.Items.RemoveAt(0);
                                        cmbSlbh.Items.RemoveAt(0);
                                    }
                                    cmbSlbh.Items.Insert(0, "三相");
                                    cmbSlbh.Items.Insert(0, "单相");
                                }
                                break;
                            }
                    }
                }

                // 统调 is always offered, and 租赁 only for 一区 items. The three grid-specific types
                // are skipped for HLFD and HLFX items, compared by exact type, so their subclasses
                // still get them. The two network types always close the list.
                if (tlItems.FocusedColumn.FieldName == "TonType")
                {
                    cmbTonType.Items.Clear();

                    cmbTonType.Items.Add("统调");
                    // xItem must be a GcItem; any other type gives null from as, and reading Xzq
                    // then throws.
                    if ((xItem as GcItem).Xzq == "一区")
                        cmbTonType.Items.Add("租赁");
                    else
                        cmbTonType.NullText = "统调";

                    if (xItem.GetType() != typeof(RaldaZa.QD2013.Model.HL.HLFD) && xItem.GetType() != typeof(RaldaZa.QD2013.Model.HL.HLFX))
                    {
                        cmbTonType.Items.Add("变电所号");
                        cmbTonType.Items.Add("线路名称");
                        cmbTonType.Items.Add("配变台区");
                    }
                    cmbTonType.Items.Add("电缆网络");
                    cmbTonType.Items.Add("架空网络");
                }

            }
        }

        private void tlItems_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
        }

        /// <summary>
        /// Checks the form's elements, shows the problem types found, and closes the form whatever
        /// the result.
        /// </summary>
        private void btnInspect_Click(object sender, EventArgs e)
        {
            AutoHsHelper.DoHsInspect(_autoHsElements);
            Close();
        }


        /// <summary>
        /// Opens the repair screen modally on the same element list; this form stays open behind
        /// it.
        /// </summary>
        private void btnRepair_Click(object sender, EventArgs e)
        {
            NewHsControl newHsControl = new NewHsControl(_autoHsElements);

            newHsControl.ShowDialog();
        }

        /// <summary>
        /// Converts first, through DoAutoHsAction, which works on the static
        /// AutoHsHelper.AutoHsElements rather than this form's list. It then checks this form's
        /// elements and closes. Its bool result is ignored, so the check runs even when nothing was
        /// converted.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            AutoHsHelper.DoAutoHsAction(workspace.CurrentProject.XmItem);

            // zd and dwgc projects are checked with AutoHzInspect through DoHsInspectForYjjc.
            // Every other kind uses AutoHsInspect.
            if (workspace.CurrentProject.ProjectKind == v_tjProjectkind.zd || workspace.CurrentProject.ProjectKind == v_tjProjectkind.dwgc)
            {
                AutoHsHelper.DoHsInspectForYjjc(_autoHsElements);

            }
            else
                AutoHsHelper.DoHsInspect(_autoHsElements);
            // Runs once, after both the conversion and the check, before the form closes.
            WorkSpace.CurrentProject.RefreshDependency();
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Acts only in GczbsTDD projects, and only on a focused record that is a finished (IsDone)
        /// HLBase item. That item opens HLDialog with a fee code chosen by its TonType.
        /// </summary>
        private void tlItems_DoubleClick(object sender, EventArgs e)
        {
            if ((object)workspace.CurrentProject is GczbsTDD)
            {
                XmItem xmItem = this.tlItems.GetDataRecordByNode(this.tlItems.FocusedNode) as XmItem;
                if (xmItem == null || !(xmItem is HLBase) || !xmItem.IsDone)
                    return;
                HLDialog dialog = new HLDialog();

                // Each TonType maps to its own code. 5 and 6 share one code, and any other value
                // gives 0.
                switch (xmItem.TonType)
                {
                    case 0:
                        dialog.FeeItem = "02026";
                        break;
                    case 1:
                        dialog.FeeItem = "021001";
                        break;
                    case 6:
                    case 5:
                        dialog.FeeItem = "02022";
                        break;
                    case 2:
                        dialog.FeeItem = "02021"; break;
                    case 4:
                        dialog.FeeItem = "02024";
                        break;
                    case 3:
                        dialog.FeeItem = "02023";
                        break;
                    default:
                        dialog.FeeItem = "0";
                        break;
                }

                // Each GcTd is cast to XmItem. Only the one that equals xmItem.TddItem and is an
                // HLBase is added.
                var items = workspace.CurrentProject.GcTds.Select(p => (XmItem)p);

                foreach (XmItem item in items)
                {
                    if (item != xmItem.TddItem)
                        continue;

                    if (!(item is HLBase))
                        continue;
                    dialog.Items.Add((XmItem)item);

                    // An HLXL line is followed by its child nodes, each cast to HLGTTJ by the
                    // foreach, so any other child type throws.
                    if (item is HLXL)
                    {
                        foreach (HLGTTJ flfp in ((HLXL)item).Nodes)
                            dialog.Items.Add((XmItem)flfp);
                    }
                }
                dialog.WorkSpace = workspace;
                //考虑分压器 不设计也有统计 可能会在某行写入分压器的统计
                if (!(xmItem is HLSZ) && ((xmItem is HLXL && !(xmItem is HLYJXLD) && !(xmItem is HLFY))))
                    dialog.KeyFlag = true;
                dialog.XmItem = xmItem;
                dialog.DataStyleSupportForMx = HLFSelector.DataStyleSupport.电网;
                dialog.ShowDialog();
            }
        }


        /// <summary>
        /// The elements the form checks and converts (one for each ration it was opened on); the page sets them before
        /// the form is shown.
        /// </summary>
        public List<AutoHsElement> AutoHsElements
        {
            get { return _autoHsElements; }
            // Null is turned into an empty list, so the draw handler and the helper methods always
            // get a list once this has been set.
            set { _autoHsElements = value ?? new List<AutoHsElement>(); }
        }

        /// <summary>
        /// A catalog node's cell value the selector asks for: the catalog's value of the column's field (its name
        /// for any other field).
        /// </summary>
        private void DoOnGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // Returns without setting e.Value when the node's record is not an XmNode or has no
            // TagInfo. The field is found by a case-sensitive public property lookup on TagInfo's
            // runtime type. For example, FieldName BH reads TagInfo.BH when that property exists.
            XmNode xmNode = e.Node == null ? null : tlItems.GetDataRecordByNode(e.Node) as XmNode;
            if (xmNode == null || xmNode.TagInfo == null)
                return;
            var property = e.Column == null ? null : xmNode.TagInfo.GetType().GetProperty(e.Column.FieldName);
            e.Value = property != null ? property.GetValue(xmNode.TagInfo, null) : xmNode.TagInfo.Name;
        }

        /// <summary>
        /// A cell value typed on a catalog node: the catalog's field takes it when it can be written.
        /// </summary>
        private void DoOnSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            XmNode xmNode = e.Node == null ? null : tlItems.GetDataRecordByNode(e.Node) as XmNode;
            if (xmNode == null || xmNode.TagInfo == null || e.Column == null)
                return;
            var property = xmNode.TagInfo.GetType().GetProperty(e.Column.FieldName);
            // Writes only when the property exists and is writable, and the value is null or
            // already of the property's type. No conversion is tried, so a string typed into an
            // int property is dropped silently.
            if (property != null && property.CanWrite && (e.Value == null || property.PropertyType.IsInstanceOfType(e.Value)))
                property.SetValue(xmNode.TagInfo, e.Value, null);
        }

        /// <summary>
        /// The controls the form's code uses: the scope selector and the tree of the project's items (with the combo
        /// editors its cells take), and the buttons 稽查 (check and show what is found), 补录 (the repair screen), 确定
        /// (take the conversions the check found, then check) and 关闭.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.xmSelectionControl1 = new XmSelectionControl();
            this.groupBox1 = new GroupBox();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.tlItems = new cxTreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.cmbTonId = new RepositoryItemComboBox();
            this.cmbTonType = new RepositoryItemComboBox();
            this.cmbSzType = new RepositoryItemComboBox();
            this.cmbSlbh = new RepositoryItemComboBox();
            this.cmbSzlj = new RepositoryItemComboBox();
            this.btnInspect = new Button();
            this.btnRepair = new Button();
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // xmSelectionControl1
            this.xmSelectionControl1.Name = "xmSelectionControl1";
            this.xmSelectionControl1.Dock = DockStyle.Top;
            this.xmSelectionControl1.SectionChange += new EventHandler(this.xmSelectionControl1_SectionChange);
            // tlItems
            this.treeListColumn1.Caption = "编号";
            this.treeListColumn1.FieldName = "BH";
            this.treeListColumn1.Visible = true;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = "MC";
            this.treeListColumn2.Visible = true;
            this.tlItems.Name = "tlItems";
            this.tlItems.Dock = DockStyle.Fill;
            this.tlItems.Columns.Add(this.treeListColumn1);
            this.tlItems.Columns.Add(this.treeListColumn2);
            this.tlItems.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.tlItems_CustomDrawNodeCell);
            this.tlItems.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.tlItems_NodeCellStyle);
            this.tlItems.ShowingEditor += new CancelEventHandler(this.tlItems_ShowingEditor);
            this.tlItems.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.tlItems_CustomNodeCellEdit);
            this.tlItems.DoubleClick += new EventHandler(this.tlItems_DoubleClick);
            // panel1: the tree
            this.panel1.Name = "panel1";
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.tlItems);
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "自动换算";
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.xmSelectionControl1);
            // panel2, panel3: the buttons
            this.btnInspect.Name = "btnInspect";
            this.btnInspect.Text = "稽查";
            this.btnInspect.Click += new EventHandler(this.btnInspect_Click);
            this.btnRepair.Name = "btnRepair";
            this.btnRepair.Text = "补录";
            this.btnRepair.Click += new EventHandler(this.btnRepair_Click);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnInspect.Location = new Point(8, 6);
            this.btnRepair.Location = new Point(90, 6);
            this.btnOK.Location = new Point(8, 6);
            this.btnClose.Location = new Point(90, 6);
            this.panel3.Name = "panel3";
            this.panel3.Dock = DockStyle.Left;
            this.panel3.Width = 180;
            this.panel3.Controls.Add(this.btnInspect);
            this.panel3.Controls.Add(this.btnRepair);
            this.panel2.Name = "panel2";
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 36;
            var okPanel = new Panel { Dock = DockStyle.Right, Width = 180 };
            okPanel.Controls.Add(this.btnOK);
            okPanel.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(okPanel);
            this.panel2.Controls.Add(this.panel3);
            // AutoHsForm
            this.ClientSize = new Size(640, 420);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Name = "AutoHsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "自动换算";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// A plain holder of strings for one filter entry. It has no logic or validation, and every
    /// value starts out null.
    /// </summary>
    public class HsFilterItem
    {
        private string _name;
        private string _caption;
        private string _pattern;
        private string _attachHs;
        private string _tzXmName;
        private string _filterType;

        public string Name { get => _name; set => _name = value; }
        public string Caption { get => _caption; set => _caption = value; }
        public string Pattern { get => _pattern; set => _pattern = value; }
        public string AttachHs { get => _attachHs; set => _attachHs = value; }
        public string TzXmName { get => _tzXmName; set => _tzXmName = value; }
        public string FilterType { get => _filterType; set => _filterType = value; }

        /// <summary>
        /// The conversion (rule group) the filter item is for, and what it gives a row of it: the characteristic it
        /// goes by, a spare value, its value (DeOrXmtzValue), the value it is compared with and the name it gives.
        /// </summary>
        public string GroupName { get; set; }
        public string AttachXmtz { get; set; }
        public string SpareValue { get; set; }
        public string DeOrXmtzValue { get; set; }
        public string ConsultValue { get; set; }
        public string Mc { get; set; }
    }

    public static partial class AutoHsHelper
    {
        /// <summary>
        /// The list DoAutoHsAction works on. It is separate from the form's own list, and
        /// DoAutoHsAction returns false while this is null.
        /// </summary>
        public static List<AutoHsElement> AutoHsElements;

        /// <summary>
        /// Filled by Init with keys made of InspectType + ItemPath, or by TestInit with bare
        /// problem names. GetAutoHsItem looks entries up by trimmed InspectResult, and each
        /// inspector is built with this table.
        /// </summary>
        static Dictionary<string, BaseAutoHsRepair> _repairs;

        static AutoHsMate _mate;
        /// <summary>
        /// Replaced by each call to DoHsInspect, DoHsInspectForYjjc or DoHsRepair, so it holds the
        /// inspector made by the last of them.
        /// </summary>
        static AutoHsInspect _inspect;


        /// <summary>
        /// Rebuilds the repair table from the factory's repairs, leaving out those of InspectType
        /// 材料. zd and dwgc projects take every repair. sg, dxgc and dlghdw, and also ld and ldhz,
        /// take all except 不在补录范围内. Any other project kind adds none. Keys join InspectType and
        /// ItemPath, so A and B give AB, and a later repair with the same key overwrites the
        /// earlier one.
        /// </summary>
        public static void Init(IDocumentWorkspace workspace)
        {
            _repairs = new Dictionary<string, BaseAutoHsRepair>();

            var AutoHsRepairlist = AutoHsProviderFactory.GetAutoHsRepair().Where(p => p.InspectType != "材料");

            foreach (var item in AutoHsRepairlist)
            {
                // A 规则 repair gets the first GcTd whose InspectResult contains its InspectType, or
                // null. This is set before the kind filter, so skipped repairs are updated too.
                if (item.RepairType == "规则")
                    item.GcTd = workspace.CurrentProject.GcTds.FirstOrDefault(x => x != null && x.InspectResult != null && x.InspectResult.Contains(item.InspectType));
                if (workspace.CurrentProject.ProjectKind == v_tjProjectkind.zd
                    || workspace.CurrentProject.ProjectKind == v_tjProjectkind.dwgc)//电网结算
                    _repairs[item.InspectType + item.ItemPath] = item;

                else if (workspace.CurrentProject.ProjectKind == v_tjProjectkind.sg
                    || workspace.CurrentProject.ProjectKind == v_tjProjectkind.dxgc//联合结算
                    || workspace.CurrentProject.ProjectKind == v_tjProjectkind.dlghdw)
                {
                    if (item.InspectType == "不在补录范围内")
                        continue;
                    _repairs[item.InspectType + item.ItemPath] = item;//工程结算
                }
                else if (workspace.CurrentProject.ProjectKind == v_tjProjectkind.ld
                    || workspace.CurrentProject.ProjectKind == v_tjProjectkind.ldhz)
                {
                    if (item.InspectType == "不在补录范围内")
                        continue;
                    _repairs[item.InspectType + item.ItemPath] = item;//工程结算
                }


            }

        }
        //测试此控件是否有错误项
        public static bool IsExistErrorHs(IDocumentWorkspace workspace)
        {

            // Returns true at the first GcTd with a non-null InspectResult, even an empty one, and
            // false for a project with no GcTds.
            foreach (var item in workspace.CurrentProject.GcTds)//判断可控件是否有错误项
            {
                if (item.InspectResult != null)
                    return true;
            }
            return false;
        }



        /// <summary>
        /// Replaces the table with six fixed entries keyed by bare problem names. These are the
        /// texts GetAutoHsItem can match by trimmed InspectResult and that DoHsRepair searches for
        /// in MistType. Add throws on a duplicate key, but the six names differ.
        /// </summary>
        public static void TestInit()
        {
            _repairs = new Dictionary<string, BaseAutoHsRepair>();

            _repairs.Add("钢筋、钢绞线、卡箍、PVC管、镀锌铁管、螺栓", new HLMaterialAmountSupplementFixed());

            _repairs.Add("拖户表(拖县表)", new HLMaterialAmountSupplementAttachment());

            _repairs.Add("变压器规格", new HLMaterialAmountSupplementDynamic());

            _repairs.Add("变压器容量", new HLMaterialAmountSupplementDynamic());

            _repairs.Add("填缝材料(棉纱)使用量偏低", new HLMaterialAmountSupplementAttachment());

            _repairs.Add("穿线用钢丝绳", new HLMaterialAmountSupplementDynamic());
        }


        /// <summary>
        /// Turns every quota the factory lists for the given element's Element into a new element
        /// that carries the quota, its Glxl and the current term. When the workspace has any error,
        /// quotas without InspectResult are skipped and the others get a repair chosen from their
        /// text. An element is kept only when it got a repair, or when ReportType is 1.
        /// </summary>
        public static List<AutoHsElement> GetAutoHsItem(AutoHsElement xmItem)
        {
            List<AutoHsElement> autoHsElements = new List<AutoHsElement>();

            foreach (var item in AutoHsProviderFactory.SingleInstance().根据当前行获取定额列表(xmItem.Element))
            {
                AutoHsElement autoHsItem = new AutoHsElement();
                // The argument is an AutoHsElement, so Expend is the element itself when that type
                // implements IGzxl, and null otherwise.
                autoHsItem.Expend = xmItem as Model.Interface.IGzxl;

                autoHsItem.Element = (Model.XmItem)item;
                // Every quota must implement IGlxl, or this cast throws.
                autoHsItem.GczbBzxl = ((RaldaZa.QD2013.Model.Interface.IGlxl)item).Glxl;
                autoHsItem.DsSt = RaldaZa.QD2013.Model.SjfYhZd.GetGczbTerm();

                // The check is repeated for every quota, although its result does not depend on
                // the quota.
                if (IsExistErrorHs(AutoHsProviderFactory.WordSpace))//判断有是否含有错误项
                {
                    if (item.InspectResult != null)
                    {
                        // The phrase checks run in a fixed order and the first that matches wins.
                        // A text holding both 用户重复收费 and 少计 goes to the 用户重复收费 branch. Inside a
                        // branch, the repair is assigned when the text contains any of that
                        // repair's type strings.
                        if (item.InspectResult.Contains("其它原因未计入工程量"))
                        {
                            var autoHsRepairDemo4 = (new AutoHsRepairFactory()).GetAutoHsRepair(new AutoHsRepairJudge4());
                            var filterInfo = autoHsRepairDemo4.现场确认类型();
                            foreach (var itemFilterInfo in filterInfo)
                            {
                                if (item.InspectResult.Contains(itemFilterInfo))
                                    autoHsItem.AutoHsRepair = autoHsRepairDemo4;
                            }
                        }
                        else if (item.InspectResult.Contains("负荷要求或材质、工艺不符合规定"))
                        {
                            var autoHsRepairDemo4 = (new AutoHsRepairFactory()).GetAutoHsRepair(new AutoHsRepairJudge3());
                            var filterInfo = autoHsRepairDemo4.交费类型();
                            foreach (var itemFilterInfo in filterInfo)
                            {
                                if (item.InspectResult.Contains(itemFilterInfo.Name))
                                    autoHsItem.AutoHsRepair = autoHsRepairDemo4;
                            }
                        }
                        else if (item.InspectResult.Contains("用户重复收费"))
                        {
                            var autoHsRepairDemo4 = (new AutoHsRepairFactory()).GetAutoHsRepair(new AutoHsRepairJudge4());
                            var filterInfo = autoHsRepairDemo4.重复收费类型();
                            foreach (var itemFilterInfo in filterInfo)
                            {
                                if (item.InspectResult.Contains(itemFilterInfo))
                                    autoHsItem.AutoHsRepair = autoHsRepairDemo4;
                            }
                        }
                        else if (item.InspectResult.Contains("少计"))
                        {

                            var autoHsRepairDemo4 = (new AutoHsRepairFactory()).GetAutoHsRepair(new AutoHsRepairJudge4());
                            var filterInfo = autoHsRepairDemo4.少计类型();
                            foreach (var itemFilterInfo in filterInfo)
                            {
                                // A 少计 result qualifies only when it names one of the 少计 types and
                                // also mentions 线路长度.
                                if (item.InspectResult.Contains(itemFilterInfo) && item.InspectResult.Contains("线路长度"))
                                {
                                    autoHsItem.AutoHsRepair = autoHsRepairDemo4;
                                }
                            }
                        }
                        else
                        {
                            // Falls back to an exact key match on the trimmed text. With Init's
                            // keys this matches only a text equal to InspectType followed by
                            // ItemPath.
                            if (_repairs.ContainsKey(item.InspectResult.Trim()))
                                autoHsItem.AutoHsRepair = _repairs[item.InspectResult.Trim()];
                        }


                    }
                    else
                        continue;
                }

                // When the workspace has no error at all, no repair is set, so the list stays
                // empty unless ReportType is 1.
                if (autoHsItem.AutoHsRepair != null || AutoHsProviderFactory.ReportType == 1)
                    autoHsElements.Add(autoHsItem);

            }

            return autoHsElements;
        }

        //稽查材料数量
        public static void DoHsInspect(List<AutoHsElement> autoHsElements)
        {
            // An empty list returns before any inspector is created, so no hint is shown.
            if (autoHsElements.Count == 0)
            {
                return;
            }

            string fxwtType = "";

            //稽查材料
            _inspect = new AutoHsInspect(_repairs);
            // The inspector collects problems in message.Mist. Each entry that matches an element
            // by Element adds that element's repair InspectType on its own line. A type can
            // repeat, and a matched element with no repair would throw.
            Message message = new Message();

            _inspect.ExecuteInspect(autoHsElements, message);


            if (message.Mist.Count != 0)
            {
                foreach (var item in message.Mist)
                {
                    // With ReportType 1 every entry is skipped, but the hint is still shown with
                    // an empty type list.
                    if (AutoHsProviderFactory.ReportType == 1)
                        continue;
                    foreach (var autoHsElement in autoHsElements)
                    {
                        if (item.Xm == autoHsElement.Element)
                            fxwtType += autoHsElement.AutoHsRepair.InspectType + "\n";
                    }
                }

                // Shown with the main form as owner. The Yjjc variant passes no owner.
                Common.HintForm.Show(AutoHsProviderFactory.MainForm, "稽查发现问题类型：" + fxwtType, "提示", HintStyle.Simple);
            }
        }

        //稽查材料数量
        public static void DoHsInspectForYjjc(List<AutoHsElement> autoHsElements)
        {
            if (autoHsElements.Count == 0)
            {
                return;
            }

            // Works like DoHsInspect but uses AutoHzInspect. AutoHzInspect must derive from
            // AutoHsInspect, since _inspect is declared as that type.
            string fxwtType = "";

            //稽查材料
            _inspect = new AutoHzInspect(_repairs);
            Message message = new Message();

            _inspect.ExecuteInspect(autoHsElements, message);


            if (message.Mist.Count != 0)
            {
                foreach (var item in message.Mist)
                {
                    if (AutoHsProviderFactory.ReportType == 1)
                        continue;
                    foreach (var autoHsElement in autoHsElements)
                    {
                        if (item.Xm == autoHsElement.Element)
                            fxwtType += autoHsElement.AutoHsRepair.InspectType + "\n";
                    }
                }

                // Shown with a null owner, unlike DoHsInspect, which passes the main form.
                Common.HintForm.Show(null, "稽查发现问题类型：" + fxwtType, "提示", HintStyle.Simple);
            }
        }

        //材料补录
        public static void DoHsRepair(List<AutoHsElement> autoHsElements)
        {
            // One ProductMaterial is shared by every CheckBZXLInfo built during this call, so the
            // materials changed by all repairs gather in the same object.
            var productMaterial = new ProductMaterial();

            foreach (var element in autoHsElements)
            {
                // With ReportType 1, every element gets a demo repair and a fresh QdInfo before
                // the empty check. Expend must be a ConstructionMerit, or the casts throw.
                if (AutoHsProviderFactory.ReportType == 1)
                {
                    element.AutoHsRepair = new HLMaterialAmountSupplementDemo1();
                    ((ConstructionMerit)element.Expend).QdInfo = new ConstructionMerit.ConstructionMeritInfo((ConstructionMerit)element.Expend);
                    ((ConstructionMerit)element.Expend).QdInfo.SetCheckBZXLInfo(new ConstructionMerit.CheckBZXLInfo(((ConstructionMerit)element.Expend).QdInfo) { ProductMaterial = productMaterial });//添加改变的材料
                }
            }

            // Checked only after the setup loop, which does nothing on an empty list.
            if (autoHsElements.Count == 0)
            {
                return;
            }

            BaseAutoHsRepair autoHsRepair;

            _inspect = new AutoHsInspect(_repairs);

            Message message = new Message();

            _inspect.ExecuteInspect(autoHsElements, message);

            // When no problem is found, the hint is shown and the loop below does not run.
            if (message.Mist.Count == 0)
            {
                Common.HintForm.Show(AutoHsProviderFactory.MainForm, "未发现稽查问题.", "提示", HintStyle.Simple);
            }

            // For each problem, both texts are reset and a repair block runs for each problem name
            // found in message.MistType. That text is the same for every entry, so each entry runs
            // the same blocks. hzNum counts the elements repaired for this entry.
            foreach (var item in message.Mist)
            {
                item.HzyResult = "稽查发现问题类型：\n" + message.MistType;
                item.ExpResult = "算量已按图纸进行补录.\n";

                int hzNum = 0;

                // Each block gets a repair from the factory for a judge. Every element whose own
                // repair AutoHsRepairType-matches it gets its Element replaced by RepairProcess, a
                // QdInfo rebuilt from the problem's Xm, and RealValue recomputed. ReportType 1
                // stops after the first such element.
                if (message.MistType.IndexOf("线路长度计算不正确") != -1)
                {
                    autoHsRepair = AutoHsProviderFactory.GetAutoHsRepair(new AutoHsRepairJudge2());

                    foreach (var ele in autoHsElements)
                    {
                        if (ele.AutoHsRepair != null && ele.AutoHsRepair.AutoHsRepairType(autoHsRepair))
                        {
                            ele.Element = autoHsRepair.RepairProcess(ele);

                            ((ConstructionMerit)ele.Expend).QdInfo = new ConstructionMerit.ConstructionMeritInfo((ConstructionMerit)item.Xm);
                            ((ConstructionMerit)ele.Expend).QdInfo.SetCheckBZXLInfo(new ConstructionMerit.CheckBZXLInfo(((ConstructionMerit)ele.Expend).QdInfo) { ProductMaterial = productMaterial });

                            ((XmItem)ele.Element).RealValue();
                            if (((ConstructionMerit)ele.Expend).MerItemExplain != null)
                                item.ExpResult = ((ConstructionMerit)ele.Expend).MerItemExplain;

                            hzNum++;

                            if (AutoHsProviderFactory.ReportType == 1)
                                break;

                        }
                    }
                }

                // Same steps as the line-length block, with AutoHsRepairJudge3.
                if (message.MistType.IndexOf("钢筋、钢绞线、卡箍、PVC管、镀锌铁管、螺栓") != -1)
                {
                    autoHsRepair = AutoHsProviderFactory.GetAutoHsRepair(new AutoHsRepairJudge3());

                    foreach (var ele in autoHsElements)
                    {
                        if (ele.AutoHsRepair != null && ele.AutoHsRepair.AutoHsRepairType(autoHsRepair))
                        {
                            ele.Element = autoHsRepair.RepairProcess(ele);


                            ((ConstructionMerit)ele.Expend).QdInfo = new ConstructionMerit.ConstructionMeritInfo((ConstructionMerit)item.Xm);
                            ((ConstructionMerit)ele.Expend).QdInfo.SetCheckBZXLInfo(new ConstructionMerit.CheckBZXLInfo(((ConstructionMerit)ele.Expend).QdInfo) { ProductMaterial = productMaterial });

                            ((XmItem)ele.Element).RealValue();

                            if (((ConstructionMerit)ele.Expend).MerItemExplain != null)
                                item.ExpResult = ((ConstructionMerit)ele.Expend).MerItemExplain;

                            hzNum++;

                            if (AutoHsProviderFactory.ReportType == 1)
                                break;
                        }
                    }
                }

                // Same steps again, also with AutoHsRepairJudge3, so an element matched here may
                // already have been repaired by the previous block.
                if (message.MistType.IndexOf("填缝材料(棉纱)使用量偏低") != -1)
                {
                    autoHsRepair = AutoHsProviderFactory.GetAutoHsRepair(new AutoHsRepairJudge3());

                    foreach (var ele in autoHsElements)
                    {
                        if (ele.AutoHsRepair != null && ele.AutoHsRepair.AutoHsRepairType(autoHsRepair))
                        {
                            ele.Element = autoHsRepair.RepairProcess(ele);

                            ((ConstructionMerit)ele.Expend).QdInfo = new ConstructionMerit.ConstructionMeritInfo((ConstructionMerit)item.Xm);
                            ((ConstructionMerit)ele.Expend).QdInfo.SetCheckBZXLInfo(new ConstructionMerit.CheckBZXLInfo(((ConstructionMerit)ele.Expend).QdInfo) { ProductMaterial = productMaterial });

                            ((XmItem)ele.Element).RealValue();

                            if (((ConstructionMerit)ele.Expend).MerItemExplain != null)
                                item.ExpResult = ((ConstructionMerit)ele.Expend).MerItemExplain;

                            hzNum++;

                            if (AutoHsProviderFactory.ReportType == 1)
                                break;
                        }
                    }
                }

                // Handles transformer capacity or specification. Each element must pass several
                // quota-list tests before it is repaired with AutoHsRepairJudge1's repair.
                if (message.MistType.IndexOf("变压器容量") != -1 || message.MistType.IndexOf("变压器规格") != -1)
                {
                    autoHsRepair = AutoHsProviderFactory.GetAutoHsRepair(new AutoHsRepairJudge1());

                    List<AutoHsElement> autoHsElementCaList = new List<AutoHsElement>(),
                            autoHsElementGlList = new List<AutoHsElement>(),
                            autoHsElementGgList = new List<AutoHsElement>();

                    string xtherequring;

                    foreach (var ele in autoHsElements)
                    {
                        // Sorts elements whose repair is a 工作量验证ChangeType with 材料 in 量价类别 into
                        // capacity, power and specification lists by 验证参数. Other 验证参数 values join
                        // no list.
                        if (ele.AutoHsRepair != null && ele.AutoHsRepair is 工作量验证ChangeType
                            && ((工作量验证ChangeType)ele.AutoHsRepair).量价类别.IndexOf("材料") != -1)
                        {
                            switch (((工作量验证ChangeType)ele.AutoHsRepair).验证参数)
                            {
                                case "变压器容量":
                                    autoHsElementCaList.Add(ele);
                                    break;
                                case "变压器功率":
                                    autoHsElementGlList.Add(ele);
                                    break;
                                case "变压器规格":
                                    autoHsElementGgList.Add(ele);
                                    break;
                            }
                        }

                        xtherequring = "";

                        // Takes three characters that end one before the last: for Code "ABCDEFG"
                        // (length 7), Substring(3, 3) gives "DEF". Code needs at least four
                        // characters, and AutoHsRepair must be a 物量验证Type for the cast. The
                        // element is skipped only when the fragment is absent from 物量, the bill (ParentXm) is
                        // set, and neither quota name mentions 配电变压器安装.
                        if (!((物量验证Type)ele.AutoHsRepair).物量.Contains
                                (ele.Element.Code.Substring(ele.Element.Code.Length - 1 - 3, 3))
                            && ele.Element.ParentXm != null && ele.Element.ParentXm.Name.IndexOf("配电变压器安装") == -1 && ele.Element.Name.IndexOf("配电变压器安装") == -1)
                            continue;

                        // Skips the element when its quota list has an entry whose MC mentions
                        // 电力变压器油, unless that entry is marked 不在补录范围内.
                        var autoHsElementContainGl
                                = AutoHsProviderFactory.SingleInstance().根据当前行获取定额列表(ele.Element).
                                                FirstOrDefault(p => p.MC != null && (p.MC.IndexOf("电力变压器油") != -1) &&
                                                                                        p.InspectResult != "不在补录范围内");

                        if (autoHsElementContainGl != null)
                            continue;

                        // When a 7500KVA以上 quota exists, 验证值 must equal the two characters of its
                        // QdName at indexes 5 and 6. For example, ABCDE75X gives 75. The QdName
                        // needs at least seven characters, and the repair must also pass the
                        // 工作量验证ChangeType cast.
                        var autoHsElementContain7500Ca = AutoHsProviderFactory.SingleInstance().
                                根据当前行获取定额列表(ele.Element).FirstOrDefault(p => p.QdName != null && p.QdName.IndexOf("7500KVA以上") != -1 && p.InspectResult != "不在补录范围内");

                        if (autoHsElementContain7500Ca != null)
                        {
                            if (!((工作量验证ChangeType)ele.AutoHsRepair).验证值.Equals(autoHsElementContain7500Ca.QdName.Substring(5, 2)))
                                continue;
                        }
                        else
                        {
                            var autoHsElementContainCa = AutoHsProviderFactory.SingleInstance().根据当前行获取定额列表(ele.Element).FirstOrDefault(p => p.QdName != null && p.QdName.IndexOf("KVA") != -1 && p.InspectResult != "不在补录范围内");

                            if (autoHsElementContainCa != null && xtherequring.IndexOf("变压器容量") != -1 && !((工作量验证ChangeType)ele.AutoHsRepair).验证值.Equals(autoHsElementContainCa.QdName.Substring(5, 2)))
                                continue;
                        }

                        // Takes the first quota whose MC contains KV, case-sensitive. The regex
                        // takes the first run of digits before KV, so 变压器10KV gives 10, which must
                        // equal 电压. When there is no such match, the element is not skipped.
                        var voltage = AutoHsProviderFactory.SingleInstance().根据当前行获取定额列表(ele.Element).FirstOrDefault(p => p.MC != null && p.MC.IndexOf("KV") != -1 && p.InspectResult != "不在补录范围内");

                        if (voltage != null)
                        {
                            var voltageMatch = System.Text.RegularExpressions.Regex.Match(voltage.MC, "[0-9]+KV");

                            if (voltageMatch.Success && !((工作量验证ChangeType)ele.AutoHsRepair).电压.Equals(voltageMatch.Value.Replace("KV", "")))
                                continue;
                        }

                        // The same replacement, QdInfo rebuild and RealValue step as the other
                        // blocks.
                        ele.Element = autoHsRepair.RepairProcess(ele);

                        ((ConstructionMerit)ele.Expend).QdInfo = new ConstructionMerit.ConstructionMeritInfo((ConstructionMerit)item.Xm);
                        ((ConstructionMerit)ele.Expend).QdInfo.SetCheckBZXLInfo(new ConstructionMerit.CheckBZXLInfo(((ConstructionMerit)ele.Expend).QdInfo) { ProductMaterial = productMaterial });

                        ((XmItem)ele.Element).RealValue();

                        if (((ConstructionMerit)ele.Expend).MerItemExplain != null)
                            item.ExpResult = ((ConstructionMerit)ele.Expend).MerItemExplain;

                        hzNum++;

                        if (AutoHsProviderFactory.ReportType == 1)
                            break;
                    }

                    if (autoHsElementCaList.Count == 0 || autoHsElementGlList.Count == 0)
                        continue;

                }

                // 穿线用钢丝绳: item.Xm must be a GcItem. Each of its QdItems repairs the elements whose
                // Expend is that same object. There is no AutoHsRepairType filter, no QdInfo
                // rebuild and no ReportType stop here.
                if (message.MistType.IndexOf("穿线用钢丝绳") != -1)
                {
                    autoHsRepair = AutoHsProviderFactory.GetAutoHsRepair(new AutoHsRepairJudge2());

                    foreach (var qdItem in ((GcItem)item.Xm).QdItems)
                    {
                        foreach (var hsItem in autoHsElements)
                        {
                            if (qdItem == hsItem.Expend)
                            {
                                hsItem.Element = autoHsRepair.RepairProcess(hsItem);

                                ((XmItem)hsItem.Element).RealValue();
                                if (((ConstructionMerit)hsItem.Expend).MerItemExplain != null)
                                    item.ExpResult = ((ConstructionMerit)hsItem.Expend).MerItemExplain;
                                hzNum++;
                            }
                        }
                    }
                }
                // With at least one repair, the completion sentence is appended to the last
                // explanation taken. Otherwise both texts state that nothing was repaired.
                if (hzNum > 0)
                    item.ExpResult += "均具备一次算量补录条件,已完成补录.";
                else
                {
                    item.ExpResult = "经核对,该相关项目所在的定额不存在一次补录的情况.";
                    item.HzyResult += "未进行补录.";
                }
            }

        }

        /// <summary>
        /// The step maker of the page that opened the form: it changes the rations' lines (the function gives each
        /// ration's log text) as one step of the history. Set while the form is shown.
        /// </summary>
        public static Func<List<XmItem>, HsType, Func<XmItem, string>, bool> RunConversion { get; set; }

        /// <summary>
        /// 自动换算: the elements (AutoHsElements) are checked by the rules (AutoHsInspect), and the rows each needs
        /// (Def 1) are converted on its ration, through the page's step maker as one step: a row's line takes the
        /// factor its conversion names after its last × (人工数量×1.1: the quantity ×1.1) and the name CrHsMc gives; the
        /// ration's log names the conversions. xmItem is the project's item the run is for (the elements are the form's).
        /// False when nothing is found to convert.
        /// </summary>
        public static bool DoAutoHsAction(XmItem xmItem)
        {
            // Does nothing and returns false while either static is unset.
            if (AutoHsElements == null || RunConversion == null)
                return false;
            // A fresh inspector checks each element on its own. An element counts as found when
            // any of its rows has Def 1 and a GroupName.
            var inspect = new AutoHsInspect(_repairs);
            var found = new List<AutoHsElement>();
            foreach (AutoHsElement element in AutoHsElements)
            {
                inspect.DoHsInspect(element);
                if (element.CrHsItems.Any(row => row.Def == 1 && !string.IsNullOrEmpty(row.GroupName)))
                    found.Add(element);
            }
            if (found.Count == 0)
                return false;
            // The step maker gets the found elements' rations, HsType.JbHs and a callback that
            // changes each ration's lines and returns its log text. Its bool result is what this
            // method returns.
            return RunConversion(found.Select(element => element.Element).ToList(), HsType.JbHs, ration =>
            {
                var names = new List<string>();
                // First throws when the step maker passes a ration that belongs to no found
                // element. When two elements share a ration, the first one's rows are used.
                foreach (AutoHsCrHsItem row in found.First(element => element.Element == ration).CrHsItems.Where(row => row.Def == 1 && !string.IsNullOrEmpty(row.GroupName)))
                {
                    double factor;
                    // The factor is the text after the last ×. Without a ×, LastIndexOf gives -1
                    // and the whole GroupName is parsed. Example: 人工数量×1.1 gives 1.1, so SL 10
                    // becomes 11. Invariant culture reads 1.1 the same in any locale. A
                    // non-numeric tail leaves SL as it is, while MC can still be renamed.
                    string text = row.GroupName.Substring(row.GroupName.LastIndexOf('×') + 1);
                    if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out factor))
                        row.Line.SL = row.Line.SL * factor;
                    if (!string.IsNullOrEmpty(row.CrHsMc))
                        row.Line.MC = row.CrHsMc;
                    // Group names are listed once each, so two rows of 人工数量×1.1 log 自动换算 人工数量×1.1,
                    // while both rows are still multiplied.
                    if (!names.Contains(row.GroupName))
                        names.Add(row.GroupName);
                }
                return "自动换算 " + string.Join(" ", names);
            });
        }
    }
}
