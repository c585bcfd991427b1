/*
 * A WinForms navigation panel that shows a guide tree for the current bill item in a cxTreeList
 * and applies a chosen supplementary entry to that item. The Query button starts from the first
 * node in the tree and loads children through _manager, keyed by _qdid and each parent id, then
 * switches the FL column filter. Double-clicking a ZyBcDe row reads the ChildrenTreeNode in its
 * Tag and passes it through LvDirManager to StatusManager.ExDdStandard, together with the
 * workspace given to the constructor. QdXmItem must be set before either action, because both
 * return early while it is null. The static GetDataTable and AddZc build a DataTable and ZcProp
 * lists from their arguments alone and touch no form state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Util;
using RaldaZa.UIControl;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo;

namespace RaldaZa.QD2013.QdViewShare.新清单指引
{
    /// <summary>
    /// 新加清单指引导航
    /// </summary>
    public class NewQdZyNavigationFrm : BaseNavigationViewFrom, QdViewShare.基础数据导航.Interface.INewQdZyNavigation
    {
        /// <summary>
        /// Kept only to be passed to StatusManager.ExDdStandard in AddDe.
        /// </summary>
        private IDocumentWorkspace documentWorkspace = null;
        string _specialtyName;
        /// <summary>
        /// Source of child rows in SetChildrenNode and the base for LvDirManager.GetInstance in
        /// AddDe. Manager exposes it without a setter.
        /// </summary>
        ListingGuideManager _manager;
        /// <summary>
        /// 清单主键
        /// </summary>
        string _qdid;
        /// <summary>
        /// 清单业务主键
        /// </summary>
        string _qdbh;
        /// <summary>
        /// The current bill item. btnQuery_Click and AddDe both read it, and neither does anything
        /// while it is null.
        /// </summary>
        private XmItem QDxm;
        private IContainer components = null;
        private Panel panel1;
        public cxTreeList tlXmList;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn11;
        private RepositoryItemCheckEdit chkSelect;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn2;
        private RepositoryItemMemoEdit _XMMC_;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private Button btnQuery;

        public NewQdZyNavigationFrm(IDocumentWorkspace documentWorkspace)
        {
            InitializeComponent();
            this.documentWorkspace = documentWorkspace;
        }
        /// <summary>
        /// The shown code only stores and returns this value.
        /// </summary>
        public string SpecialtyName
        {
            get { return _specialtyName; }
            set { _specialtyName = value; }
        }

        public ListingGuideManager Manager
        {
            get { return _manager; }
        }
        /// <summary>
        /// Focuses the matching node only when its FL value is 项目描述 or 特征描述. If no node has this
        /// ID, the focus is left unchanged.
        /// </summary>
        public void ChangeQdx(XmItem qd)
        {


            // The query is lazy, so Any and each First call enumerate the nodes again. A node
            // whose ID value is null throws NullReferenceException at ToString.
            var bb = from n in tlXmList.AllNodes()
                     where n.GetValue("ID").ToString() == qd.ID
                     select n;

            if (bb.Any())
            {
                if (bb.First().GetValue("FL").ToString() == "项目描述" || bb.First().GetValue("FL").ToString() == "特征描述")
                {
                    this.tlXmList.SetFocusedNode(bb.First());
                }
            }
        }

        public string QdBh
        {
            get
            {
                return _qdbh;
            }
            set
            {
                _qdbh = value;
            }
        }

        public XmItem QdXmItem
        {
            get
            {
                return this.QDxm;
            }
            set
            {
                this.QDxm = value;
            }
        }

        /// <summary>
        /// Clears _qdbh first so it stays empty when no bill item is chosen. The query is abandoned
        /// before any loading.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            _qdbh = string.Empty;
            if (this.QDxm == null)
            {
                MessageBoxEx.Show("请选择具体清单!");
                return;
            }
            var deItem = this.QDxm;
            _qdbh = deItem.BH;
            var column = this.tlXmList.Columns["FL"];
            // The DqZy filter goes on before the root node is taken. After loading it is swapped
            // for XzZyBc, so the view ends up showing only XzZyBc rows.
            column.FilterInfo = new ColumnFilterInfo("[type]='DqZy'");
            // Loading starts from the first node returned after the DqZy filter is set.
            var node = this.tlXmList.GetNodeList().FirstOrDefault();
            // With no nodes the method returns before the wait dialog is created, so no dialog is
            // left open.
            if (node == null)
            {
                return;
            }
            WaitDialogForm waitDialogForm = new WaitDialogForm("正在准备要数据,请稍候...", "指引");
            // Fills the tree under the first node's ID, recursing through SetChildrenNode.
            this.SetChildrenNode(node.GetValue("ID").ToString(), node);
            column.FilterInfo = new ColumnFilterInfo("[type]='XzZyBc'");
            this.tlXmList.ExpandAll();
            waitDialogForm.Close();
        }

        /// <summary>
        /// Loads children depth-first. An item whose type reads as 0 is expanded before its next
        /// sibling is appended, and any other type is a leaf.
        /// </summary>
        private void SetChildrenNode(string id, TreeListNode parentNode)
        {
            // Every level uses the same _qdid, and only the parent id changes as the recursion
            // goes down.
            var deItems = _manager.GetItemsByParentId(_qdid, id);
            foreach (var item in deItems)
            {
                // AppendNode takes the values in column order, so these eight fill bh, id, select,
                // id, mc, zydm, GUID and type in the order of the AddRange call. The qdType, xzzy,
                // zjc and FL columns get no value here. select starts false, so a row is only
                // ticked by a double-click.
                var childNode =
                    this.tlXmList.AppendNode(
                        new object[]
                        {
                            item.GetValueAsString("bh"),
                            item.GetValueAsString("id"),
                            false,
                            item.GetValueAsString("id"),
                            item.GetValueAsString("mc"),
                            item.GetValueAsString("zydm"),
                            item.GetValueAsString("guid"),
                            item.GetValueAsString("type"),
                        }, parentNode);
                // Example: a type-0 row with two children gets both of them appended under it
                // before the loop moves to its next sibling. Deep nesting means deep recursion.
                if (item.GetValueAsInt("type") == 0)
                {
                    this.SetChildrenNode(item.GetValueAsString("id"), childNode);
                }
            }
        }

        /// <summary>
        /// Wired to the tree list's GetNodeValue event in InitializeComponent, so lookups on a node
        /// match against its mc text.
        /// </summary>
        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // Concatenating with "" turns a null mc into an empty string before Trim, so the
            // search text is never null.
            e.NodeValue = (e.Node["mc"] + "").Trim();
        }

        /// <summary>
        /// Always None, whatever the form's state.
        /// </summary>
        public InvokeDataActionKind Kind
        {
            get
            {
                return InvokeDataActionKind.None;
            }
        }

        /// <summary>
        /// Only ZyBcDe nodes act on double-click. The row is ticked, then its ChildrenTreeNode tag
        /// is applied to the current bill item.
        /// </summary>
        private void tlXmList_DoubleClick(object sender, EventArgs e)
        {
            // With no focused node, or a node whose type value is null, the next line throws
            // NullReferenceException.
            TreeListNode selectedNode = this.tlXmList.FocusedNode;
            if (selectedNode.GetValue("type").ToString() == "ZyBcDe")
            {
                selectedNode.SetValue("select", true);
                // If the Tag is not a ChildrenTreeNode, null is passed on, and AddDe throws when
                // it reads DataRow, unless it returns early first.
                this.AddDe(selectedNode.Tag as ChildrenTreeNode);

            }
        }

        /// <summary>
        /// 空异常指引TreeNode
        /// </summary>
        public class ParentTreeNode
        {
            public string MC { get; set; }
        }
        /// <summary>
        /// 专业补充定额指引
        /// </summary>
        public class ChildrenTreeNode : ParentTreeNode
        {
            /// <summary>
            /// The DataRow becomes the single chosen row in AddDe. ZcProps and StandardDict are
            /// passed to ExDdStandard unchanged.
            /// </summary>
            public long ID { get; set; }
            public int Index { get; set; }
            public DataRow DataRow { get; set; }
            public List<ZcProp> ZcProps { get; set; }
            public Dictionary<string, string> StandardDict { get; set; }
        }
        /// <summary>
        /// Does nothing when no bill item is set or the item has no children under its own id.
        /// Otherwise the single chosen row is passed on as a one-element array.
        /// </summary>
        private void AddDe(ChildrenTreeNode childrenTreeNode)
        {
            var deItem = this.QDxm;
            if (deItem == null)
            {
                return;
            }
            // The item is fetched again by ID through the manager's ItemManager, so the lookup
            // below works on that manager's copy.
            var mgr = LvDirManager.GetInstance(_manager, deItem);
            var qd = mgr.ItemManager.GetItem(deItem.ID);
            // qd.ID is passed as both arguments, so only entries directly under the bill item
            // itself are counted.
            var deItems = mgr.GetItemsByParentId(qd.ID, qd.ID);
            if (deItems.Count == 0)
            {
                return;
            }
            var choiceItem = new DataRow[] {
                childrenTreeNode.DataRow
            };
            var zcProp = childrenTreeNode.ZcProps;
            var dict = childrenTreeNode.StandardDict;
            // The ItemManager is wrapped in a new LvNormalDirManager on each call, and the bill
            // item's ID is passed as the target.
            StatusManager.ExDdStandard(new LvNormalDirManager(mgr.ItemManager), deItems, deItem.ID, choiceItem,
                zcProp,
                dict, string.Empty, this.documentWorkspace);

        }

        /// <summary>
        /// 将他们按youhua转换datable
        /// </summary>
        public static DataTable GetDataTable(List<QDCommon.DeItem> qdTzDeItems, TreeListNode pNode, Dictionary<string, string> standardDict, string qdbh, cxTreeList tlXmList)
        {
            // Every column is untyped text, except ZcProps and StandardDict, which hold object
            // references.
            DataTable table = new DataTable();
            table.Columns.Add("封面");
            table.Columns.Add("book");
            table.Columns.Add("qdbh");
            table.Columns.Add("depathindex");
            table.Columns.Add("Check");
            table.Columns.Add("de");
            table.Columns.Add("xmdgmins");
            table.Columns.Add("ZcProps", typeof(object));
            table.Columns.Add("StandardDict", typeof(object));
            table.Columns.Add("qkmbId");
            table.Columns.Add("reformula");
            table.Columns.Add("gcmx");
            table.Columns.Add("dw");
            table.Columns.Add("数量");
            table.Columns.Add("Guid");
            table.Columns.Add("NodeIndex");
            table.Columns.Add("填报时间");
            table.Columns.Add("反馈回来时间");
            table.Columns.Add("反馈回来时间_时长");
            foreach (var item in qdTzDeItems)
            {
                DataRow row = table.NewRow();

                // Check, depathindex and 数量 get fixed defaults of 0 or "0", whatever the item
                // holds.
                row["Check"] = 0;
                row["封面"] = item.qdh;
                row["book"] = item.qdh;
                row["qdbh"] = qdbh;
                row["depathindex"] = 0;
                // Example: ID 12, dw "m3", creation stamp 100, modification stamp 200 and gno 3
                // give "12[m3,~C100,~M200][3]".
                row["de"] = (string.Concat(new object[] { item.ID + "[", item.dw, ",", "~C", item.cdate.TimeStamp, ",", "~M", item.mdate.TimeStamp, "]" }) + "[" + item.gno + "]");
                row["xmdgmins"] = item.dgmins;
                // Each row gets its own new empty list, while every row shares the single
                // standardDict instance passed in.
                row["ZcProps"] = new List<ZcProp>();
                row["StandardDict"] = standardDict;
                row["qkmbId"] = item.qkmbId;
                row["reformula"] = item.reformula;
                row["gcmx"] = item.memo;
                row["dw"] = item.dw;
                row["数量"] = "0";
                row["Guid"] = item.Guid;
                row["NodeIndex"] = item.idCount;
                row["填报时间"] = item.txTime;
                row["反馈回来时间"] = item.sfTime;
                // The elapsed hours from txTime to sfTime, with two decimals. Example: 08:00 to
                // 10:30 gives "2.50", and an earlier sfTime gives a negative value. A time string
                // that cannot be parsed throws and aborts the whole table.
                row["反馈回来时间_时长"] = (DateTime.Parse(item.sfTime) - DateTime.Parse(item.txTime)).TotalHours.ToString("0.00");
                table.Rows.Add(row);


            }
            return table;
        }

        /// <summary>
        /// Appends one ZcProp per non-null entry of zcs to the caller's list. Entries already in
        /// the list are kept.
        /// </summary>
        public static void AddZc(List<ZcProp> zcProps, XmItem deItem, Dictionary<string, string> standardDict)
        {
            // A null deItem leaves zcProps untouched.
            if (deItem != null)
            {
                if (deItem.zcs != null)
                {
                    // Sized to the full count, so slots for null entries stay null and the indexes
                    // line up with zcs.
                    var tm = new IMemento[deItem.zcs.Count];
                    // Example: zcs holding [a, null, b] adds two ZcProps and fills tm[0] and
                    // tm[2].
                    for (var i = 0; i < deItem.zcs.Count; i++)
                    {
                        var zcItem = deItem.zcs[i];
                        if (zcItem != null)
                        {
                            tm[i] = zcItem.CreateMemento();
                            zcProps.Add(new ZcProp()
                            {
                                MC = zcItem.mc,
                                define = zcItem.getDefine(),
                                Default = zcItem.defValue,
                                memo = zcItem.imemo,
                                RefCode = zcItem.getExecValue(),
                                zcid = zcItem.gCode,
                                gcType = zcItem.gclxs,
                                memento = {
                    Value = tm[i]
                },
                                DefaultMemento = {
                    Value = zcItem.getDefaultMemento()
                },
                                Orders = zcItem.zcpx
                            });
                        }
                    }
                }
                // Runs only when getCbState returns null for this dictionary. The array length
                // equals the number of null entries in bzs. For example, bzs with 2 nulls out of 5
                // gives a length of 2.
                if ((deItem.bzs != null) && (deItem.getCbState(standardDict) == null))
                {
                    // Counts the null slots in bzs. Non-null entries add nothing.
                    var deindex = 0;
                    foreach (var bzItem in deItem.bzs)
                    {
                        if (bzItem == null)
                        {
                            deindex++;
                        }

                    }
                    var props = new string[deindex];
                    // putBzSample receives an array of nulls whose length is that count.
                    deItem.putBzSample(props);
                    // Pushes each prop's RefCode back into the matching sample item, writing only
                    // where the value differs.
                    foreach (var zp in zcProps)
                    {
                        // Samples that are missing or are not XmItem are skipped.
                        var zcItem = deItem.getZSample(zp.zcid) as XmItem;
                        if ((zcItem != null) && (zcItem.getExecValue() != zp.RefCode))
                        {
                            zcItem.setExecValue(zp.RefCode);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The panel fills the control, the query button is anchored top-right,
        /// and the tree list uses id and parentId for keys and has filtering enabled, which the
        /// FilterInfo settings in btnQuery_Click rely on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewQdZyNavigationFrm));
            this.panel1 = new Panel();
            this.btnQuery = new Button();
            this.tlXmList = new cxTreeList();
            this.treeListColumn12 = new TreeListColumn();
            this.treeListColumn11 = new TreeListColumn();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListColumn4 = new TreeListColumn();
            this.treeListColumn5 = new TreeListColumn();
            this.treeListColumn6 = new TreeListColumn();
            this.treeListColumn7 = new TreeListColumn();
            this.treeListColumn8 = new TreeListColumn();
            this.treeListColumn9 = new TreeListColumn();
            this.treeListColumn10 = new TreeListColumn();
            this.chkSelect = new RepositoryItemCheckEdit();
            this._XMMC_ = new RepositoryItemMemoEdit();
            this.panel1.SuspendLayout();
            this.tlXmList.BeginInit();
            this.chkSelect.BeginInit();
            this._XMMC_.BeginInit();
            base.SuspendLayout();
            this.panel1.BackColor = Color.FromArgb(0xd2, 0xe2, 0xf5);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.tlXmList);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x10f, 0x1ba);
            this.panel1.TabIndex = 3;
            this.btnQuery.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnQuery.Image = (Image)resources.GetObject("btnQuery.Image");
            this.btnQuery.Location = new Point(0xdf, 2);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(0x21, 0x21);
            this.btnQuery.TabIndex = 3;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.tlXmList.Columns.AddRange(new TreeListColumn[] { this.treeListColumn12, this.treeListColumn11, this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4, this.treeListColumn5, this.treeListColumn6, this.treeListColumn7, this.treeListColumn8, this.treeListColumn9, this.treeListColumn10 });
            this.tlXmList.Cursor = Cursors.Default;
            this.tlXmList.KeyFieldName = "id";
            this.tlXmList.Location = new Point(-4, 0x18);
            this.tlXmList.Name = "tlXmList";
            this.tlXmList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.tlXmList.OptionsBehavior.EnableFiltering = true;
            this.tlXmList.OptionsView.AutoWidth = true;
            this.tlXmList.ParentFieldName = "parentId";
            this.tlXmList.RepositoryItems.AddRange(new RepositoryItem[] { this.chkSelect, this._XMMC_ });
            this.tlXmList.Size = new Size(0x116, 0x1a2);
            this.tlXmList.TabIndex = 2;
            this.tlXmList.DoubleClick += new EventHandler(this.tlXmList_DoubleClick);
            this.tlXmList.GetNodeValue += new GetNodeValueEventHandler(this.DoGetNodeValue);
            this.treeListColumn12.Caption = "序号";
            this.treeListColumn12.FieldName = "bh";
            this.treeListColumn12.MinWidth = 50;
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.OptionsColumn.AllowEdit = false;
            this.treeListColumn12.OptionsColumn.AllowMove = false;
            this.treeListColumn12.OptionsColumn.AllowSize = false;
            this.treeListColumn12.OptionsColumn.ReadOnly = true;
            this.treeListColumn12.Visible = true;
            this.treeListColumn12.VisibleIndex = 0;
            this.treeListColumn12.Width = 0x5e;
            this.treeListColumn11.Caption = "ID";
            this.treeListColumn11.FieldName = "id";
            this.treeListColumn11.MinWidth = 50;
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.OptionsColumn.ReadOnly = true;
            this.treeListColumn11.Width = 0x5e;
            this.treeListColumn1.Caption = "专业特征";
            this.treeListColumn1.FieldName = "select";
            this.treeListColumn1.MinWidth = 50;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 1;
            this.treeListColumn1.Width = 150;
            this.treeListColumn2.Caption = "ID";
            this.treeListColumn2.FieldName = "id";
            this.treeListColumn2.MinWidth = 50;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.ReadOnly = true;
            this.treeListColumn2.Width = 94;
            this.treeListColumn3.Caption = "项目";
            this.treeListColumn3.FieldName = "mc";
            this.treeListColumn3.MinWidth = 50;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 1;
            this.treeListColumn3.Width = 150;
            this.treeListColumn4.Caption = "综合单价";
            this.treeListColumn4.FieldName = "zydm";
            this.treeListColumn4.MinWidth = 50;
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.OptionsColumn.AllowMove = false;
            this.treeListColumn4.OptionsColumn.AllowSize = false;
            this.treeListColumn4.OptionsColumn.ReadOnly = true;
            this.treeListColumn4.SortOrder = SortOrder.Ascending;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 2;
            this.treeListColumn4.Width = 94;
            this.treeListColumn5.Caption = "treeListColumn5";
            this.treeListColumn5.FieldName = "GUID";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.OptionsColumn.AllowMove = false;
            this.treeListColumn5.OptionsColumn.AllowSize = false;
            this.treeListColumn5.OptionsColumn.AllowSort = false;
            this.treeListColumn5.OptionsColumn.ReadOnly = true;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 3;
            this.treeListColumn5.Width = 96;
            this.treeListColumn6.Caption = "type";
            this.treeListColumn6.FieldName = "type";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.OptionsColumn.AllowMove = false;
            this.treeListColumn6.OptionsColumn.AllowSize = false;
            this.treeListColumn6.OptionsColumn.AllowSort = false;
            this.treeListColumn6.OptionsColumn.ReadOnly = true;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 4;
            this.treeListColumn6.Width = 0x4b;
            this.treeListColumn7.FieldName = "qdType";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 5;
            this.treeListColumn7.Width = 0x34;
            this.treeListColumn8.Caption = "专业类别";
            this.treeListColumn8.FieldName = "xzzy";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 6;
            this.treeListColumn8.Width = 50;
            this.treeListColumn9.Caption = "标记";
            this.treeListColumn9.FieldName = "zjc";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.OptionsColumn.AllowEdit = false;
            this.treeListColumn9.OptionsColumn.AllowFocus = false;
            this.treeListColumn9.OptionsColumn.ReadOnly = true;
            this.treeListColumn9.Visible = true;
            this.treeListColumn9.VisibleIndex = 2;
            this.treeListColumn10.Caption = "分类";
            this.treeListColumn10.FieldName = "FL";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.OptionsColumn.ReadOnly = true;
            this.chkSelect.AutoHeight = false;
            this.chkSelect.Name = "chkSelect";
            this._XMMC_.Name = "_XMMC_";
            this._XMMC_.NullText = "请输入...";
            this._XMMC_.ScrollBars = ScrollBars.Vertical;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            base.Name = "NewQdZyNavigationFrm";
            base.Size = new Size(0x10f, 0x1ba);
            this.panel1.ResumeLayout(false);
            this.tlXmList.EndInit();
            this.chkSelect.EndInit();
            this._XMMC_.EndInit();
            base.ResumeLayout(false);
        }
    }
}
