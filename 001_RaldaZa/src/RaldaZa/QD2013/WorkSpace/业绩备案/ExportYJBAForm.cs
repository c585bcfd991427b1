/*
 * Builds a form that gathers per-catalog settings for the performance-filing (业绩备案) report and
 * then writes that report as an .xls file copied from an embedded template. InitData must run
 * after construction, because `_doc`, `_workspace` and `mtlist` stay unset until it does. InitData
 * binds the document and fills the left catalog tree from leaf catalogs. It also hooks each
 * catalog's value get/set callbacks, loads the area and 业态 popup trees, and fills the right
 * project-info tree. Display values for each property name are gathered in `_cachePropValue`.
 * AddGcPropList writes them while the tree is built, and DoGetNodeValueEvent/DoSetNodeValueEvent
 * read and overwrite them later. On export, btnExport_Click checks the `mtlist` fields and the
 * document through IsGcxxEmpty, then calls ExportData to write the file, then runs the yjba
 * command.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.FileRecycle.Common;

#endregion

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    public partial class ExportYJBAForm : Form
    {
        #region 加载

        /// <summary>
        /// A new helper is built on every read with a fixed region argument, so no state is kept
        /// between reads.
        /// </summary>
        private static GcPropEditorConfigHelper ConfigHelper
        {
            get
            {
                return new GcPropEditorConfigHelper("广州市");
            }
        }

        /// <summary>
        /// Set only by InitData; null before that call or when the workspace document is not a
        /// Model.Document.
        /// </summary>
        private RaldaZa.QD2013.Model.Document _doc;
        private IDocumentWorkspace _workspace;

        /// <summary>
        /// Created from the document in InitData. btnExport_Click checks its fields QV, BM, ZXRQ,
        /// QTF and LX. AddGcPropList uses QTF, LX, XMLX and QY as fallback sources when a property
        /// has no value list.
        /// </summary>
        public RaldaZa.QD2013.Model.GenAndSetMementoMonitor mtlist;

        /// <summary>
        /// The order of steps matters. `mtlist` is created before the null check, so it exists even
        /// when the document is of another type (it then wraps null). The catalog tree is built
        /// before the Value column's data sources fetch values, so the nodes exist first. The popup
        /// handler is attached last. Any exception is only written to the trace, which can leave
        /// the form partly filled.
        /// </summary>
        public void InitData(IDocumentWorkspace workSpace)
        {
            try
            {
                var workdoc = workSpace.Document as Model.Document;
                _doc = workdoc;
                _workspace = workSpace;
                this.mtlist = new Model.GenAndSetMementoMonitor(_doc);
                if (workdoc == null)
                    return;
                BandCatalogTree(CatalogTreeList, workdoc);

                // Each external data source attached to the Value column fetches its values only
                // now, after BandCatalogTree has appended the nodes they fill.
                foreach (cxExtDataSource ds in cxExtDataSource.Of(CatalogTreeList.Columns["Value"]))
                    ds.GetValues();
                LoadArea();
                LoadXMYT();
                BandCatalogTz();
                riTree.QueryPopUp += riTree_QueryPopUp;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.Write(ex.Message);
            }
        }

        /// <summary>
        /// Lookup of editor configuration items by key; nothing in this form fills it.
        /// </summary>
        private Dictionary<object, EditorCfgItem> _editorRowCfgItems;

        private readonly List<TreeListNode> FilterRows = new List<TreeListNode>();

        /// <summary>
        /// Keyed by property name (ymc, or the PropPath in the editor callbacks). For list-backed
        /// properties, the value of each catalog is appended after a comma in tree-building order.
        /// For example, two catalogs that resolve to "A" and "B" give "A,B", each value first
        /// passed through Fmt with that catalog's Page.X.
        /// </summary>
        private Dictionary<string, string> _cachePropValue = new Dictionary<string, string>();
        private List<RaldaZa.QD2013.Model.GcPropList> GcPropList = new List<Model.GcPropList>();

        private List<string> ZBMBList = new List<string>();
        /// <summary>
        /// Maps each catalog code to its UI-editable properties. A null code is stored under the
        /// empty string, and a later catalog with the same code replaces the earlier list.
        /// </summary>
        private Dictionary<string, List<Model.GcProp>> AllCatalogProp = new Dictionary<string, List<Model.GcProp>>();

        /// <summary>
        /// The two HandCreate calls register two property pairs with cxInvalidPropEditor right
        /// after the designer controls exist.
        /// </summary>
        public ExportYJBAForm()
        {
            InitializeComponent();
            cxInvalidPropEditor.HandCreate(ePropName.DocumentNumGroup, ePropName.DocumentType);
            cxInvalidPropEditor.HandCreate(ePropName.ProjectInformation, ePropName.AreaType);
        }

        /// <summary>
        /// Returns the Tag of the selected template-name node as a string, or null when no node is
        /// selected.
        /// </summary>
        private string MbId
        {
            get { return (tvMbMc.SelectedNode == null) ? null : tvMbMc.SelectedNode.Tag.ToStr(); }
        }
        #endregion

        #region 构建目录树
        /// <summary>
        /// 构建目录树
        /// </summary>
        private void BandCatalogTree(cxTreeList treeList, RaldaZa.QD2013.Model.Document doc)
        {
            // When the workspace is also an ICalcer, the active catalog is recalculated before the
            // catalogs are read.
            var calcer = _workspace as ICalcer;
            if (calcer != null) calcer.CalcActiveCatalog(true);
            // Keeps only leaf catalogs (no child catalogs) that have at least one item. Parent
            // catalogs never appear in this tree.
            var query =
                doc.Cast<GcCatalog>().Where(p => p.Catalogs.Count == 0 && p.XmItems != null && p.XmItems.Count > 0).ToList();

            //分部分项目录树，只控制这部分
            foreach (var item in query)
            {
                // Every node is appended at the top level, so this tree is flat, one row per leaf
                // catalog.
                var node = treeList.AppendNode();
                // Routes the catalog's own property reads and writes to DoGetNodeValue and
                // DoSetNodeValue. The handlers are added again on every run of this method.
                item.GetValueFunction += DoGetNodeValue;
                item.SetValueFunction += DoSetNodeValue;

                // `item.Node` must be set before AddGcPropList runs, because that method returns
                // early without caching anything when Node is null.
                item.Node = node;
                node.Tag = item;
                node.SetValue("Code", item.Code);
                node.SetValue("Value", item.Name);
                node.ImageIndex = 1;
                // An open catalog gets state image 0, Name "(展开)", ParentCode "True*0" and
                // GroupIndex 0. A closed one gets 1, "(分部)", "True*1" and 1.
                if (item.IsOpen)
                {
                    node.StateImageIndex = 0;
                    node.SetValue("Name", "(展开)");
                    node.SetValue("ParentCode", "True*" + 0);
                    node.SetValue("GroupIndex", 0);
                }
                else
                {
                    node.StateImageIndex = 1;
                    node.SetValue("Name", "(分部)");
                    node.SetValue("ParentCode", "True*" + 1);
                    node.SetValue("GroupIndex", 1);
                }
                node.Expanded = true;
                var gcprop = AllCatalogProp[item.Code ?? string.Empty] = new List<Model.GcProp>();
                foreach (GcCatalogProp prop in doc.CatalogProp.Values)
                {
                    // A property is used only if it belongs to this catalog, is valid and can be
                    // edited in the UI. The cell named by the property's layout name receives
                    // AddGcPropList's bool result, which is false on every path once Node is set.
                    // The method's real output is the value it caches.
                    if (prop.CatalogCode == item.Code && prop.IsVaild &&
                        prop.Prop.EditorInfo.CanUIEditor)
                    {
                        node.SetValue(prop.Prop.Layout.Name, this.AddGcPropList(item, prop.PropId));
                        gcprop.Add(prop.Prop);
                    }
                }
            }
        }

        /// <summary>
        /// A catalog that is not open always reports "(分部)". For an open one, the Value cell text
        /// is split at its first space. With a PropPath the text after the space is returned, and
        /// without one the text before it. For example, "A01 墙面" gives "墙面" or "A01". "A01" or "A01
        /// " with a PropPath gives "_", because nothing follows the space.
        /// </summary>
        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            var catalog = sender as GcCatalog;
            e.Value = "(分部)";
            if (catalog.IsOpen)
            {
                var treenode = catalog.Node;
                var cataprop = (string)(treenode.GetValue("Value"));
                int index = cataprop.IndexOf(' ');
                if (!e.PropPath.IsNullOrWhiteSpace())
                {
                    if (index > -1 && (cataprop.Length > index + 1))
                    {
                        e.Value = cataprop.Substring(index + 1);
                    }
                    else
                    {
                        e.Value = "_";
                    }
                }
                else
                {
                    if (index > -1 && (cataprop.Length > index + 1))
                    {
                        cataprop = cataprop.Substring(0, index);
                    }
                    e.Value = cataprop;
                }
            }
        }

        /// <summary>
        /// Acts only for open catalogs and a non-empty PropPath, and does nothing if the node has
        /// no "Catlog" dictionary. The value is translated, stored in that dictionary, and shown in
        /// the Value cell after the code prefix. For example, cell "A01 old" with new value "new"
        /// becomes "A01 new".
        /// </summary>
        protected void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            var catalog = sender as GcCatalog;
            if (catalog.IsOpen)
            {
                var node = catalog.Node;
                if (!e.PropPath.IsNullOrWhiteSpace())
                {
                    Dictionary<string, string> values = node.GetValue("Catlog") as Dictionary<string, string>;
                    if (values == null)
                        return;
                    var val = e.Value as string;
                    if (e.Prop.Tag != "OnlyValue")
                    {
                        // The first list entry whose Value equals the incoming text supplies its
                        // DisplayValue. If no entry matches, the raw text is kept.
                        var index = e.Prop.ValueList.FindIndex(it => it.Value == val);
                        if (index > -1)
                        {
                            val = e.Prop.ValueList[index].DisplayValue;
                        }
                    }
                    else
                    {
                        // For "OnlyValue" properties, a non-empty value is replaced by the No of
                        // the RcjTreeNode tagged on `e.Catalog`'s node, when there is one.
                        if (!string.IsNullOrEmpty(val))
                        {
                            var dc = e.Catalog.Node == null ? null : e.Catalog.Node.Tag as RcjTreeNode;
                            if (dc != null)
                            {
                                val = dc.No;
                            }
                        }
                    }

                    // The value is stored twice in the dictionary: under "Value" and under the
                    // property's own key.
                    values.SetValue("Value", val);

                    values[e.Prop.Key] = val;

                    node.SetValue("Catlog", values);
                    catalog.Node.Tag = catalog;
                    var cataprop = (string)(node.GetValue("Value"));


                    // The old suffix is cut at the first space before the new value is appended,
                    // so repeated edits replace the suffix instead of piling it up.
                    int index1 = cataprop.IndexOf(' ');
                    if (index1 > -1)
                    {
                        cataprop = cataprop.Substring(0, index1);
                    }
                    node.SetValue("Value", cataprop + " " + val);
                    node.Tag = catalog;
                }
            }
        }


        /// <summary>
        /// Resolves the display value of property ymc for one catalog and caches it under ymc.
        /// Without a value list, four known property names take a value from `mtlist` via
        /// ReplacePreZero, and any other name caches an empty string. With a list, the first
        /// LocalVale whose code is among the catalog's codes wins, and otherwise the list's own
        /// Value is used.
        /// </summary>
        private bool AddGcPropList(GcCatalog catalog, string ymc)
        {
            var project = catalog.GcProject;
            var Node = catalog.Node;
            // Read before the Node check. It is the comma-joined code string that is split further
            // down.
            var codes = project.GetPropValue(catalog.Code, ymc);
            if (Node == null)
            {
                return true;
            }


            GcPropList glproplist = GetGcPropList(catalog, ymc);
            string val = "";

            if (glproplist == null) //无字典字段
            {
                if (ymc == ePropName.DocumentNumGroup.ToString())
                {
                    val = mtlist.QTF.ReplacePreZero(catalog.Page.C.Fmt(2, catalog.Page.X - 1));
                }
                else if (ymc == ePropName.DocumentType.ToString())
                {
                    val = mtlist.LX.ReplacePreZero(catalog.Page.C.Fmt(2, catalog.Page.X - 1));
                }
                else if (ymc == ePropName.ProjectInformation.ToString())
                {
                    val = mtlist.XMLX.ReplacePreZero(catalog.Page.C.Fmt(2, catalog.Page.X - 1));
                }
                else if (ymc == ePropName.AreaType.ToString())
                {
                    val = mtlist.QY.ReplacePreZero(catalog.Page.C.Fmt(2, catalog.Page.X - 1));
                }
                // This path assigns instead of appending, so for these names the last catalog
                // processed decides the cached value.
                _cachePropValue[ymc] = val;
                return false;
            }



            // Null codes become one empty item, which can only match a LocalVale whose code is
            // empty.
            var codeitems = (codes ?? "").Split(',');
            foreach (var item in glproplist.LocalVale)
            {
                // codes is the comma-joined code string, so each code in it is compared whole. The
                // first LocalVale whose code is among them wins.
                if (codeitems.Contains(item.ValueListCode))
                {
                    val = item.Value;
                    if (_cachePropValue.ContainsKey(ymc))
                    {
                        _cachePropValue[ymc] = _cachePropValue[ymc] + "," + val.Fmt(catalog.Page.X);

                    }
                    else
                    {
                        _cachePropValue[ymc] = val.Fmt(catalog.Page.X);
                    }
                    return false;
                }

            }


            // No LocalVale code matched, so the list-level default Value is used.
            val = glproplist.Value;

            if (_cachePropValue.ContainsKey(ymc))
            {
                _cachePropValue[ymc] = _cachePropValue[ymc] + "," + val.Fmt(catalog.Page.X);

            }
            else
            {
                _cachePropValue[ymc] = val.Fmt(catalog.Page.X);
            }
            return false;

        }

        /// <summary>
        /// Returns null when the catalog has no definition for the property. Otherwise it builds
        /// candidate values: "0" plus each code that parses as an integer. It returns the first
        /// entry of `GcPropList` whose Value is a candidate and whose list name equals the
        /// property's ValueList. For example, codes "3,,x" give the candidates {"0","3"}.
        /// </summary>
        private GcPropList GetGcPropList(GcCatalog catalog, string ymc)
        {
            //业绩备案的工程业态在GcProp.xml里的key是“GCXM.GCYT”，不是“GCXM.XMYTINDEX”
            if (ymc == "XMYTINDEX")
                ymc = "GCYT";

            var p = catalog.GcProject.GetProp(catalog.Code, ymc);

            if (p == null) return null;

            var propvalues = new List<string>();

            propvalues.Add("0");
            string codes = catalog.GcProject.GetPropValue(catalog.Code, ymc);
            if (!codes.IsNullOrWhiteSpace())
            {
                var codelist = codes.Split(',').Where(t => !t.IsNullOrWhiteSpace()).ToList();
                if (codelist.Count > 0)
                {
                    codelist.ForEach(t =>
                    {
                        int rt = 0;
                        // TryParse only filters. The original text is added rather than the parsed
                        // number, so it must equal an entry's Value exactly.
                        if (Int32.TryParse(t, out rt)) propvalues.Add(t);
                    });
                }
            }
            return GcPropList.Where(t => propvalues.Contains(t.Value) && t.ValueListName == p.ValueList).FirstOrDefault();
        }


        #endregion

        #region GcProp列表编辑器


        /// <summary>
        /// 表格获得焦点后事件
        /// </summary>
        private void CatalogTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Only leaf rows can be edited. A null focused node also makes the tree read-only.
            var row = e.Node;
            if (row == null || row.HasChildren)
            {
                CatalogTreeList.OptionsBehavior.Editable = false;
            }
            else
            {
                CatalogTreeList.OptionsBehavior.Editable = true;
            }
        }

        /// <summary>
        /// In the Name column, a 16×16 icon is drawn near the right edge: one image for parent rows
        /// and another for leaf rows, at slightly different offsets. In the Value column, the
        /// colors depend on the row's State value.
        /// </summary>
        private void CatalogTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Column == null)
                return;
            if (e.Column.FieldName == "Name")
            {
                if (e.Node.HasChildren)
                {
                    var img = "########_img".loadImageFromResource();
                    e.Cache.DrawImage(img, e.Bounds.Right - 22, e.Bounds.Top + 2, 16, 16);
                }
                else
                {
                    var img = "Search_img".loadImageFromResource();
                    e.Cache.DrawImage(img, e.Bounds.Right - 24, e.Bounds.Top + 2, 16, 16);
                }
           }
            if (e.Column.FieldName == "Value")
            {
                var condition1 = TreeListState.Focused | TreeListState.Selected;
                var state = e.Node.GetValue("State") as TreeListState?;
                // Both Focused and Selected must be set. A row that is only focused or only
                // selected gets the plain black text branch.
                if (state != null && ((TreeListState) state & condition1) == condition1)
                {
                    e.Appearance.ForeColor = Color.White;
                    e.Appearance.BackColor = Color.FromArgb(75, 110, 175);
                    e.Appearance.Options.UseForeColor = true; // In order to utilize the appearance color correctly, the UseForeColor property should be true
                    e.Appearance.Options.UseBackColor = true;
               }
                else
                {
                    e.Appearance.ForeColor = Color.Black; 
                    e.Appearance.Options.UseForeColor = true;
                    // Turning off UseBackColor lets the tree's normal background show instead of
                    // the highlight from the other branch.
                    e.Appearance.Options.UseBackColor = false;
               }
           }
        }

        private void CatalogTreeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
 
        }

        #endregion

        #region 编制依据属性值
        /// <summary>
        /// 初始化编制依据文字值
        /// </summary>
        private void BandCatalogTz()
        {
            // Bands and columns are locked so the user cannot move or resize them.
            tvProjectInfos.OptionsCustomization.AllowBandMoving = false;
            tvProjectInfos.OptionsCustomization.AllowBandResizing = false;
            tvProjectInfos.OptionsCustomization.AllowColumnMoving = false;
            tvProjectInfos.OptionsCustomization.AllowColumnResizing = false;
           
            foreach (var catalog in _doc.Catalogs)
            {
                var node = this.tvProjectInfos.AppendNode();
                node.SetValue("Value", catalog.Name);
                node.SetValue("State", TreeListState.Unchecked);
                node.StateImageIndex = 0;
                node.HasChildren = true;
                node.Expanded = true;
                if (catalog.IsLeaf)
                {
                    if (catalog.IsOpen)
                    {
                        node.SetValue("Value", "(展开)");
                    }
                    else
                    {
                        node.SetValue("Value", "(分部)");
                    }
                    var other = node.AppendNode();
                    other.SetValue("Value", "");
                }
                else
                {
                    if (catalog.IsCsxm)
                    {
                        node.SetValue("Value", "(" + catalog.Name + ")");
                    }
                    else
                    {
                        node.SetValue("Value", catalog.Name);
                    }
                    var other = node.AppendNode();
                    other.SetValue("Value", "");
                }


                node.SetValue("Code", catalog.Code);

                node.Tag = catalog;
            }
            cxExtDataSource.Of(treeListColumn2).Add(new cxExtDataSource());
        }

        /// <summary>
        /// Shared placeholder Pair returned for rows that have no value of their own.
        /// </summary>
        private readonly Pair _nullpair = new Pair();

        /// <summary>
        /// 动态获得属性编辑器
        /// </summary>
        public void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {
            if (e.PropPath.IsNullOrWhiteSpace()) //Value列组织数据容器,访问持质性的value时使用。            
            {
                var treenode = sender as TreeListNode;
                if (treenode == null)
                {
                    e.ReturnValue = true;
                    e.Value = _nullpair;
                    return;
                }
                if (treenode.HasChildren)
                {
                    e.ReturnValue = true;
                    e.Value = _nullpair;
                    return;
                }
                else
                {
                    var state = treenode.GetValue("State");
                    if (state == null)
                    {
                        e.ReturnValue = true;
                        e.Value = _nullpair;
                        return;
                    }
                    var val = _nullpair;
                    var kv = val as Pair;
                    if (kv == _nullpair)
                    {
                        e.ReturnValue = true;
                        e.Value = _nullpair;
                        return;
                    }
                    if (kv != null)
                    {
                        e.ReturnValue = true;
                        e.Value = val;
                    }
                }
            }
            else
            {
                e.ReturnValue = true;
                e.Value = _cachePropValue.ContainsKey(e.PropPath) ? this._cachePropValue[e.PropPath] : null;
            }
        }

        /// <summary>
        /// Edits with a PropPath overwrite the whole cached entry, including any comma-joined value
        /// built by AddGcPropList. A value that is not a string is stored as null.
        /// </summary>
        public void DoSetNodeValueEvent(object sender, SetNodeValueEventArgs e)
        {
            if (e.PropPath.IsNullOrWhiteSpace())
                return;
            else
            {
                _cachePropValue[e.PropPath] = e.Value as string;
            }
        }

        #endregion

        #region 默认属性赋值

        /// <summary>
        /// Gets or creates the Pair for a name. A Pair whose Value is blank gets the prompt text
        /// "##请输入##", so the first read of any name both inserts and fills it.
        /// </summary>
        private object _GetKv(string name)
        {
            Pair kv;
            if (_muitlsPropValue.TryGetValue(name, out kv) == false)
            {
                _muitlsPropValue.Add(name, kv = new Pair());
            }

            if (kv.Value.IsNullOrWhiteSpace())
                kv.Value = "##请输入##";

            return kv;
        }

        private readonly Dictionary<string, Pair> _muitlsPropValue = new Dictionary<string, Pair>();

        #endregion

        #region 通过项目Area类型自动填充区域属性

        /// <summary>
        /// Returns true for every key.
        /// </summary>
        private bool IsCanVisiableProp(string key)
        {
            return
                    true;
        }

        /// <summary>
        /// 测试编辑器可见性
        /// </summary>
        private void TestCanVisiableEdRows(string key)
        {
            tvProjectInfos.BeginUpdate();
            TestCanVisiableEdRow(tvProjectInfos.Nodes[0]);
            tvProjectInfos.EndUpdate();
        }

        /// <summary>
        /// Recursive. Each child is shown or hidden by the EditorRowCfgItem in its Name column, and
        /// a child without one is made visible. The starting row itself is left unchanged.
        /// </summary>
        private void TestCanVisiableEdRow(TreeListNode row)
        {
            if (row != null)
            {
                foreach (TreeListNode child in row.Nodes)
                {
                    object tag = child.GetValue(tvProjectInfos.Columns["Name"]);
                    EditorRowCfgItem rowCfg = tag as EditorRowCfgItem;
                    if (rowCfg != null)
                    {
                        child.Visible = rowCfg.IsVisable;
                    }
                    else
                    {
                        child.Visible = true;
                    }

                    TestCanVisiableEdRow(child);
                }
            }
        }

        /// <summary>
        /// Rebuilds the area popup tree from the 项目区域 region list, copying Text and Tag level by
        /// level. A null or empty list leaves the tree empty.
        /// </summary>
        private void LoadArea()
        {
            tvArea.Nodes.Clear();
            var nodes = this.CreateNodeItem(GcRegionType.getRegion(eRegionType.项目区域));
            var collection = this.tvArea.Nodes;
            // The lambda is first declared as null so that its body can call itself for each
            // item's sub-items.
            Action<IEnumerable<NodeItem>, TreeNodeCollection> addnodesAction = null;
            addnodesAction =
                (items, collection2) => items.ToList().ForEach(subitem =>
                {
                    var node = new TreeNode(subitem.Text);
                    node.Tag = subitem.Tag;
                    collection2.Add(node);
                    addnodesAction(subitem.Items, node.Nodes);
                });

            if (nodes != null && nodes.Count > 0)
                addnodesAction(nodes, collection);
        }

        /// <summary>
        /// A double-click inside the area tree opens the area popup editor.
        /// </summary>
        private void tvArea_DoubleClick(object sender, EventArgs e)
        {
             this.spanEdit1.ShowPopup();
        }

        /// <summary>
        /// Rebuilds the 业态 popup tree the same way, from the 项目业态 region list.
        /// </summary>
        private void LoadXMYT()
        {
            this.tvXmyt.Nodes.Clear();
            var nodes = this.CreateNodeItem(GcRegionType.getRegion(eRegionType.项目业态));
            var collection = this.tvXmyt.Nodes;
            // Joins node texts from the root down with dots, so child "高层" under root "住宅" gives
            // "住宅.高层".
            Func<TreeNode, string> getNodePath = null;
            getNodePath = node =>
                (node.Parent == null) ? node.Text : (getNodePath(node.Parent) + "." + node.Text);

            Action<IEnumerable<NodeItem>, TreeNodeCollection> addnodesAction = null;
            addnodesAction =
                (items, collection2) => items.ToList().ForEach(subitem =>
                {
                    var node = new TreeNode(subitem.Text);
                    node.Tag = subitem.Tag;
                    collection2.Add(node);
                    addnodesAction(subitem.Items, node.Nodes);
                });

            if (nodes != null && nodes.Count > 0)
                addnodesAction(nodes, collection);
        }

        private void tvXmyt_DoubleClick(object sender, EventArgs e)
        {
            this.spanEditXmyt.ShowPopup();
        }
        #endregion

        #region 生成业绩报表EXCEL

        /// <summary>
        /// 输出业绩备案
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // A restricted-open document is blocked unless its reopen check flag is set.
            if (this._doc.Status.IsOpenRestrict && !this._doc.Status.IsCheckReOpenTz)
            {
                MessageBox.Show("当前时点已经关闭修改！", "提示");
                return;
            }
            if (IsGcxxEmpty())
            {
                return;
            }

            if (this.mtlist.QV == null)
            {
                MessageBox.Show("项目区域必须填写", "提示");
                return;
            }

            if (String.IsNullOrEmpty(this.mtlist.BM))
            {
                MessageBox.Show("备案编码必须填写", "提示");
                return;
            }

            if (String.IsNullOrEmpty(this.mtlist.ZXRQ))
            {
                MessageBox.Show("执行日期必须填写", "提示");
                return;
            }

            // QTF is not required: an empty value is replaced with "0" before export.
            if (String.IsNullOrEmpty(this.mtlist.QTF))
            {
                this.mtlist.QTF = "0";
            }

            if (String.IsNullOrEmpty(this.mtlist.LX))
            {
                MessageBox.Show("单位工程造价类别必须填写", "提示");
                return;
            }

            ExportData();

            var result = (eError)_doc.MainGcFactory.Command(EasyCommand.yjba);
            if (result != eError.Success && result != eError.执行过程被取消)
            {
                showInfo(result);
            }
        }

        /// <summary>
        /// 工程信息没有填完检测
        /// </summary>
        private bool IsGcxxEmpty()
        {
            var propspace = _doc.DbContext[ePropSpace.主文件] as CxReSqlTable;
            if (propspace == null) return false;
            // Null becomes "" before Trim. For example, "01" (length 2) is rejected, while "010"
            // passes.
            var gcyt = (propspace[(int)eGcBaseInfo.ProjectCategory] ?? "").ToString().Trim();
            if (gcyt.Length < 3) //必须是三级
            {
                MessageBox.Show("项目类别不完整，至少是三级", "警告");
                return true;
            }

            var danweiwork = _doc.CreateGcPropOper().MBqDwGc.FirstOrDefault();
            if (danweiwork == null)
            {
                MessageBox.Show("单位工程不存在，请输入数据再输出业绩备案报表！", "警告");
                return true;
            }

            var xmtzAndSjtzMB = _doc.CreateGcPropOper().XMTzAndSjTzMB;

            // Units with a zero total are confirmed only when XMTzAndSjTzMB is null.
            if (xmtzAndSjtzMB == null)
            {
                DialogResult dlgrs = DialogResult.OK;
                // `return` inside ForEach only ends the current item. The `dlgrs` flag stops
                // further prompts after the first No.
                _doc.CreateGcPropOper().MBqDwGc.ForEach(dwgc =>
                {
                    if (dlgrs == DialogResult.OK && dwgc.Total() == 0)
                    {
                        DialogResult dlgr = MessageBox.Show("项目“" + dwgc.Catalog.Name + "”未输入数据，是否继续输出业绩备案报表!", "项目未输入数据提示",
                            MessageBoxButtons.YesNo);
                        if (dlgr == DialogResult.No)
                        {
                            dlgrs = DialogResult.No;
                            return;
                        }
                    }
                });

                if (dlgrs == DialogResult.No)
                    return true;
            }

            // Units with an empty AreaType are counted once for the test and again for the message
            // text.
            if (
                _doc.CreateGcPropOper().MBqDwGc.Where(
                    dg => RaldazaUtils.IsEmpty(dg.GetProp(ePropName.AreaType.ToString()).Value)).Count() > 0)
            {
                MessageBox.Show(RaldazaUtils.Where(_doc.CreateGcPropOper().MBqDwGc,
                    dg => RaldazaUtils.IsEmpty(dg.GetProp(ePropName.AreaType.ToString()).Value)).Count +
                                " 个项目没有输入评定为非第一批造价改革项目的原因，请输入数据再输出业绩备案报表！", "警告");
                return true;
            }

            if (!ReExprPreP.CheckEasyCLDetail(_doc))
                return true;

            return false;
        }

        /// <summary>
        /// The ngcprop command runs with the document state, and the current command node is then
        /// cancelled; any exception from the cancel is ignored. The template is the plain 业绩备案表
        /// when DbConfig.Parameters is "1", and the 相应计费 variant for any other value.
        /// </summary>
        private void ExportData()
        {
            _doc.CreateGcPropOper().ngcprop().Command(_doc.State);

            try
            {
                _doc.Commands.CancelNode();
            }
            catch
            {
            }

            string str = this._doc.DbContext.DbConfig.Parameters;
            Stream file = null;
            if (str == "1")
                file = typeof(ExportYJBAForm).Assembly
                    .GetManifestResourceStream("RaldaZa.QD2013.WorkSpace.Resources.业绩备案表.xls");
            else
                file = typeof(ExportYJBAForm).Assembly
                    .GetManifestResourceStream("RaldaZa.QD2013.WorkSpace.Resources.业绩备案表（相应计费）.xls");

            // A missing resource stops the export with a message, before any folder or file is
            // touched.
            if (file == null)
            {
                MessageBox.Show("找不到业绩备案表模板，无法输出！", "提示");
                return;
            }
            if (Directory.Exists("C:\\obreria\\业绩备案") == false)
            {
                Directory.CreateDirectory("C:\\obreria\\业绩备案");
            }
            // The file name is built from the first top-level catalog's name, so at least one
            // catalog must exist.
            string filename = "C:\\obreria\\业绩备案\\" + this._doc.Catalogs[0].Name + "单项工程业绩备案.xls";
            // An existing file is deleted first. If the delete throws, for example because the
            // file is open elsewhere, a message is shown and nothing is written.
            if (File.Exists(filename))
            {
                try
                {
                    File.Delete(filename);
                }
                catch (Exception exe)
                {
                    MessageBox.Show("“" + filename + "”" + "文件正在打开，请先关闭再输出!", "提示");
                    return;
                }
            }
            // FileMode.Create makes a new file or truncates an existing one.
            var myFile = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Write, 2048);
            CopyStream(file, myFile);
            myFile.Close();

            // With a debugger attached, the written file is opened and the form stays open.
            // Otherwise the form closes.
            if (System.Diagnostics.Debugger.IsAttached == true)
            {
                System.Diagnostics.Process.Start(filename);
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Copies in 8192-byte chunks until Read returns 0. Only `len` bytes are written, so a
        /// short last chunk is copied exactly. For example, 20000 bytes are copied as 8192 + 8192 +
        /// 3616.
        /// </summary>
        private void CopyStream(Stream source, Stream destination)
        {
            var typeBuffer = new byte[8192];
            int len;
            while (true)
            {
                len = source.Read(typeBuffer, 0, typeBuffer.Length);
                if (len == 0)
                    break;
                destination.Write(typeBuffer, 0, len);
            }

            destination.Flush();
        }

        #endregion

        /// <summary>
        /// Before the template-name popup opens, the whole tree is expanded. If the focused
        /// catalog's Value cell is not "(分部)", the first node at any depth whose Name key equals
        /// that text is selected. TreeNodeCollection.Find matches the node's Name key, not its
        /// Text.
        /// </summary>
        private void riTree_QueryPopUp(object sender, CancelEventArgs e)
        {
            this.tvMbMc.ExpandAll();
            GcCatalog node = this.CatalogTreeList.FocusedNode.Tag as GcCatalog;
            ExportYJBAForm.ListValueItem item = new ListValueItem();
            if ((node.Node["Value"] as string) != "(分部)")
            {
                item.Value = node.Node["Value"] as string;
            }
            if (item.Value != null)
            {
                var found = tvMbMc.Nodes.Find(item.Value, true);
                if (found.Length > 0)
                    this.tvMbMc.SelectedNode = found[0];
            }
        }

        /// <summary>
        /// A double-click in the template-name tree opens the riTree popup.
        /// </summary>
        private void tvMbMc_DoubleClick(object sender, EventArgs e)
        {
            this.riTree.ShowPopup();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this.spanEdit1.ShowPopup();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            this.spanEditXmyt.ShowPopup();
        }

        /// <summary>
        /// With more than one unit, the deletion uses the parent code of the unit at index 1. With
        /// one unit or none, it uses the catalog tagged on the first project-info root node.
        /// </summary>
        private void UpdateDwgcTZ(List<Dwgc> DwgcList)
        {
            int i = 1;
            if (DwgcList.Count > 1)
            {
                _doc.MainGcFactory.DeleteDwgc(DwgcList[i].Catalog.Parent.Code);
            }
            else
            {
                var catalog = this.tvProjectInfos.Nodes[0].Tag as GcCatalog;
                _doc.MainGcFactory.DeleteDwgc(catalog.Code);
            }
        }

        /// <summary>
        /// Does nothing without a focused row. Otherwise it flips the visibility of every
        /// CatalogTreeList column except those named treeListColumn1 or treeListColumn2.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (CatalogTreeList.FocusedNode == null)
                return;
            foreach (TreeListColumn c in CatalogTreeList.Columns)
            {
                if (c.Name == "treeListColumn1" || c.Name == "treeListColumn2")
                    continue; 
                if (c.Visible == false)
                    c.Visible = true;
                else
                    c.Visible=false;
            }
        }       

        /// <summary>
        /// Maps the page's GcType text to a short code. 机械费 gives "JXF", the listed
        /// engineering-side and measure fees give "QTFY", the listed project-level fees give
        /// "XMFY", and any other text gives "GCF". For example, "措施费" gives "QTFY" and "土建工程" gives
        /// "GCF".
        /// </summary>
        private string GetCatalogType(GcCatalog catalog)
        {
            string cataType;
            switch (catalog.Page.GcType.ToString())
            {
                case "机械费":
                    {
                        cataType = "JXF";
                        break;
                    }
                case "其他装饰工程":
                case "其他安装工程":
                case "其他土建封装工程":
                case "其他市政工程":
                case "措施费":
                case "建筑物超高费":
                case "大型机械安拆费及场外运输费":
                case "施工排水、降水费":
                case "安全文明施工费":
                case "进出场费":
                case "施工照明费":
                case "其他费用":
                case "专项费用":
                    {
                        cataType = "QTFY";
                        break;
                    }
                case "法律手续费":
                case "前期工程费":
                case "建设单位经费":
                case "勘察、设计费":
                case "招标代理费":
                case "工程监理费":
                case "竣工图编制费":
                case "工程保险费":
                case "工程检测费":
                case "临时占地费及青苗赔偿费":
                case "地质灾害防治费":
                case "工程预备费":
                case "建设期利息":
                case "投资方应实现的利润":
                case "政府专项资金费":
                    {
                        cataType = "XMFY";
                        break;
                    }
                default:
                    {
                        cataType = "GCF";
                        break;
                    }
            }
            return cataType;
        }

        /// <summary>
        /// When the catalog's code is in BlankCatalogDetail, a new cxInvalidPropEditor is placed at
        /// a fixed position in `panel1`. Each such call adds another editor.
        /// </summary>
        private void AddNoProp(GcCatalog catalog)
        {
            if (_doc != null && catalog != null && _doc.BlankCatalogDetail.Contains(catalog.Code))
            {
                cxInvalidPropEditor ed = new cxInvalidPropEditor();
                ed.Location = new Point(301, 578);
                this.panel1.Controls.Add(ed);
            }
        }

        /// <summary>
        /// Opens the tree's built-in column customization window.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            CatalogTreeList.ShowColumnsCustomization();
        }

        #region 窗体设计

        /// <summary>
        /// Holds designer components, such as the image list, so Dispose can release them together.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private cxTreeList tvProjectInfos;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn2;
        private RepositoryItemPopupContainerEdit spanEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private PopupContainerControl popupCtlArea;
        public TreeView tvArea;
        private PopupContainerControl popupCtlXmyt;
        public TreeView tvXmyt;
        private RepositoryItemPopupContainerEdit spanEditXmyt;
        private Button btnExport;
        private cxTreeList CatalogTreeList;
        private Panel panel2;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private RepositoryItemPopupContainerEdit riTree;
        private PopupContainerControl popupMbMc;
        public TreeView tvMbMc;
        private Button btnClose;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator2;
        public ImageList imgList1;
        private Label label1;
        private Label label4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton4;

        /// <summary>
        /// Disposes `components` only when called from Dispose (not from the finalizer) and when
        /// designer components exist, then defers to Form.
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
        /// Builds the layout. The catalog tree fills `panel1`, with the 300-pixel project-info tree
        /// docked on its right, the buttons in a 40-pixel bottom panel, and the toolbar on top.
        /// Three popup containers hold the area, 业态 and template-name TreeViews. The catalog tree's
        /// Value column edits through the template-name popup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.tvProjectInfos = new cxTreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.spanEdit1 = new RepositoryItemPopupContainerEdit();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.popupCtlArea = new PopupContainerControl();
            this.tvArea = new TreeView();
            this.popupCtlXmyt = new PopupContainerControl();
            this.tvXmyt = new TreeView();
            this.spanEditXmyt = new RepositoryItemPopupContainerEdit();
            this.btnExport = new Button();
            this.CatalogTreeList = new cxTreeList();
            this.panel2 = new Panel();
            this.treeListColumn4 = new TreeListColumn();
            this.treeListColumn5 = new TreeListColumn();
            this.riTree = new RepositoryItemPopupContainerEdit();
            this.popupMbMc = new PopupContainerControl();
            this.tvMbMc = new TreeView();
            this.btnClose = new Button();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.imgList1 = new ImageList(this.components);
            this.label1 = new Label();
            this.label4 = new Label();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripButton4 = new ToolStripButton();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.tvProjectInfos)).BeginInit();
            ((ISupportInitialize)(this.spanEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((ISupportInitialize)(this.popupCtlArea)).BeginInit();
            this.popupCtlArea.SuspendLayout();
            ((ISupportInitialize)(this.popupCtlXmyt)).BeginInit();
            this.popupCtlXmyt.SuspendLayout();
            ((ISupportInitialize)(this.spanEditXmyt)).BeginInit();
            ((ISupportInitialize)(this.CatalogTreeList)).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.riTree)).BeginInit();
            ((ISupportInitialize)(this.popupMbMc)).BeginInit();
            this.popupMbMc.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CatalogTreeList);
            this.panel1.Controls.Add(this.tvProjectInfos);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // tvProjectInfos
            // 
            this.tvProjectInfos.Columns.AddRange(new TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn3,
            this.treeListColumn2});
            this.tvProjectInfos.Dock = DockStyle.Right;
            this.tvProjectInfos.Name = "tvProjectInfos";
            this.tvProjectInfos.RepositoryItems.AddRange(new RepositoryItem[] {
            this.spanEdit1,
            this.repositoryItemTextEdit1,
            this.spanEditXmyt});
            this.tvProjectInfos.StateImageList = this.imgList1;
            this.tvProjectInfos.Width = 300;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.FieldName = "Code";
            this.treeListColumn3.Name = "treeListColumn3";
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.ColumnEdit = this.repositoryItemTextEdit1;
            this.treeListColumn2.FieldName = "Value";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            // 
            // spanEdit1
            // 
            this.spanEdit1.Name = "spanEdit1";
            this.spanEdit1.PopupControl = this.popupCtlArea;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // popupCtlArea
            // 
            this.popupCtlArea.Controls.Add(this.tvArea);
            this.popupCtlArea.Name = "popupCtlArea";
            this.popupCtlArea.Size = new Size(260, 300);
            // 
            // tvArea
            // 
            this.tvArea.Dock = DockStyle.Fill;
            this.tvArea.Name = "tvArea";
            this.tvArea.DoubleClick += new EventHandler(this.tvArea_DoubleClick);
            // 
            // popupCtlXmyt
            // 
            this.popupCtlXmyt.Controls.Add(this.tvXmyt);
            this.popupCtlXmyt.Name = "popupCtlXmyt";
            this.popupCtlXmyt.Size = new Size(260, 300);
            // 
            // tvXmyt
            // 
            this.tvXmyt.Dock = DockStyle.Fill;
            this.tvXmyt.Name = "tvXmyt";
            this.tvXmyt.DoubleClick += new EventHandler(this.tvXmyt_DoubleClick);
            // 
            // spanEditXmyt
            // 
            this.spanEditXmyt.Name = "spanEditXmyt";
            this.spanEditXmyt.PopupControl = this.popupCtlXmyt;
            // 
            // CatalogTreeList
            // 
            this.CatalogTreeList.Columns.AddRange(new TreeListColumn[] {
            this.treeListColumn4,
            this.treeListColumn5});
            this.CatalogTreeList.Dock = DockStyle.Fill;
            this.CatalogTreeList.Name = "CatalogTreeList";
            this.CatalogTreeList.RepositoryItems.AddRange(new RepositoryItem[] {
            this.riTree});
            this.CatalogTreeList.SelectImageList = this.imgList1;
            this.CatalogTreeList.StateImageList = this.imgList1;
            this.CatalogTreeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.CatalogTreeList_FocusedNodeChanged);
            this.CatalogTreeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.CatalogTreeList_CustomDrawNodeCell);
            this.CatalogTreeList.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.CatalogTreeList_CustomNodeCellEdit);
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.FieldName = "Code";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 0;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.ColumnEdit = this.riTree;
            this.treeListColumn5.FieldName = "Value";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 1;
            // 
            // riTree
            // 
            this.riTree.Name = "riTree";
            this.riTree.PopupControl = this.popupMbMc;
            // 
            // popupMbMc
            // 
            this.popupMbMc.Controls.Add(this.tvMbMc);
            this.popupMbMc.Name = "popupMbMc";
            this.popupMbMc.Size = new Size(260, 300);
            // 
            // tvMbMc
            // 
            this.tvMbMc.Dock = DockStyle.Fill;
            this.tvMbMc.Name = "tvMbMc";
            this.tvMbMc.DoubleClick += new EventHandler(this.tvMbMc_DoubleClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnExport);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 40;
            this.panel2.Name = "panel2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 14);
            this.label1.Name = "label1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(200, 14);
            this.label4.Name = "label4";
            // 
            // btnExport
            // 
            this.btnExport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnExport.Location = new Point(600, 8);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(75, 25);
            this.btnExport.Text = "输出";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Location = new Point(690, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.toolStripButton3,
            this.toolStripSeparator3,
            this.toolStripButton4});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "项目区域";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "项目业态";
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "显示属性列";
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Text = "列设置";
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton4_Click);
            // 
            // imgList1
            // 
            this.imgList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imgList1.ImageSize = new Size(16, 16);
            this.imgList1.TransparentColor = Color.Transparent;
            // 
            // ExportYJBAForm
            // 
            this.ClientSize = new Size(780, 660);
            this.Controls.Add(this.popupMbMc);
            this.Controls.Add(this.popupCtlXmyt);
            this.Controls.Add(this.popupCtlArea);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ExportYJBAForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "输出业绩备案";
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.tvProjectInfos)).EndInit();
            ((ISupportInitialize)(this.spanEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((ISupportInitialize)(this.popupCtlArea)).EndInit();
            this.popupCtlArea.ResumeLayout(false);
            ((ISupportInitialize)(this.popupCtlXmyt)).EndInit();
            this.popupCtlXmyt.ResumeLayout(false);
            ((ISupportInitialize)(this.spanEditXmyt)).EndInit();
            ((ISupportInitialize)(this.CatalogTreeList)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.riTree)).EndInit();
            ((ISupportInitialize)(this.popupMbMc)).EndInit();
            this.popupMbMc.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Holds a Value/Code pair. ToString returns Value, so list controls show the value text.
        /// riTree_QueryPopUp uses it to carry the focused catalog's cell text.
        /// </summary>
        private class ListValueItem
        {
            internal string Value { get; set; }

            internal string Code { get; set; }

            public override string ToString()
            {
                return this.Value;
            }
        }

    }
}
