/*
 * Shows a catalog tree read from the Catalog table beside a tree list and an editable grid of
 * CustomCLZC items that hang under a selected CustomCLB entry. Init must run first: it builds the
 * catalog tree, creates operate and loads _clItems and _clZcItems, which later handlers read.
 * Focusing a row in tlMaterial sets selectCl, and BandData then rebuilds tlMaterial from
 * _clZcItems and calls BandZcData for the lower grid. The insert buttons pass templates to
 * InsertCustomMat, which parents them to selectCl and hands them to AddCustomMat for an id, the
 * list and storage through operate. Edits in the lower grid are copied back and saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.Data.Core.Material;
using RaldaZa.QD2013.Data.Core;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core.Serialization.Json;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// Every handler shares the same fields: _clItems and _clZcItems as loaded by Init, and
    /// selectCl as the entry whose items are shown. Handlers change _clZcItems in memory first and
    /// then pass the change to operate.
    /// </summary>
    public class CallSupplementaryLibraryFrm : Form
    {
        /// <summary>
        /// This is created in GetMaterialCatalog, so Init must run before renaming, importing or
        /// adding catalog entries.
        /// </summary>
        private MaterialNavigationManager operate;

        /// <summary>
        /// Loaded once in Init and only read afterwards. DoGetNodeValue turns stored ids back into
        /// entries from this list, so it must be loaded before tlMaterial asks for values.
        /// </summary>
        private List<CustomCLB> _clItems;
        /// <summary>
        /// This holds the items of every parent entry together, linked to their parent through
        /// ParentId. Ids are unique across the whole list.
        /// </summary>
        private List<CustomCLZC> _clZcItems;


        /// <summary>
        /// When non-empty, this replaces the table string that btnAddCatalogNode passes to
        /// AddClGroupFrm.
        /// </summary>
        public List<HLItem> HlItems { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string CatalogName { get; set; }

        /// <summary>
        /// 行为
        /// </summary>
        public string ActionName { get; set; }

        /// <summary>
        /// Only the controls are built here. Data comes from Init, which must run before any
        /// handler that uses operate or the two lists.
        /// </summary>
        public CallSupplementaryLibraryFrm()
        {
            InitializeComponent();
        }

        int tnNumber;

        /// <summary>
        /// This is the entry whose children BandData shows. It follows the focused row of
        /// tlMaterial.
        /// </summary>
        private CustomCLB selectCl;

        /// <summary>
        /// GetMaterialCatalog must come first because it creates the operate that the two loads
        /// below call. Calling Init again rebuilds the tree and replaces both lists with what
        /// operate returns at that moment.
        /// </summary>
        public void Init()
        {
            GetMaterialCatalog();
            // 用户补充材料库里已有的材料与资材
            _clItems = operate.GetCustomCl();
            _clZcItems = operate.GetCustomClZc();
        }

        #region 补充目录

        /// <summary>
        /// 获取材料目录树
        /// </summary>
        private void GetMaterialCatalog()
        {
            // A fresh manager is created on each call, and this method is the only place that
            // assigns operate.
            operate = new MaterialNavigationManager();

            // The order by ParentId, rowNumber fixes the insertion order of dt. Select without a
            // sort keeps that order, so siblings appear by rowNumber.
            DataTable dt = operate.GetAppW(@" 
                SELECT [id]
                      ,[code]
                      ,[Name]
                      ,[ParentId]
                      ,[rowNumber]
                      ,[LastRowNumber]
                      ,[type]
                      ,[RichContent]
                      ,[RichContentLastTime]
                      ,[RichContentLastAuthor]
                      ,[Author]
                      ,[CreateDateTime]
                      ,[UpdateDateTime]
                      ,[Remark]
                      ,[Valid]
                      ,[rowversion]
                      ,[CloudRowVersion]
                      ,[CloudState]
                      ,[ProjectCode]
                      ,[ProjectAuthor]
                      ,[ProjectDateTime]
                  FROM [Catalog]
                where type=1 order by ParentId, rowNumber
            "
                );

            // The delegate is declared before it is assigned so that the lambda can call itself
            // for each child level.
            Action<string, TreeNodeCollection> addCatalogAction = null;

            // Each call adds the rows of one parent and recurses once per row, so the recursion
            // depth equals the depth of the catalog. A row that is its own ancestor through
            // ParentId would recurse without end.
            addCatalogAction = (parentId, nodes) =>
            {
                // Roots are the rows whose ParentId is "0". A row whose parent id matches no
                // loaded row is never reached and does not appear.
                DataRow[] childs = dt.Select(string.Format("ParentId='{0}'", parentId));
                foreach (var item in childs)
                {
                    // Every field is read with ToString, so a DBNull column becomes an empty
                    // string in the tag and in the node text.
                    TreeNode node = new TreeNode();
                    // Later handlers cast Tag back to CustomDataCatalog, so every catalog node
                    // must carry one.
                    node.Tag = new CustomDataCatalog
                    {
                        Id = item["id"].ToString(),
                        Name = item["Name"].ToString(),
                        RichContent = item["RichContent"].ToString(),
                        RowNumber = item["rowNumber"].ToString(),
                        Type = item["type"].ToString(),
                        ParentId = item["ParentId"].ToString()
                    };
                    node.Text = item["Name"].ToString();
                    // The node is attached to its parent collection before the recursion below
                    // fills node.Nodes, so each level is built top-down.
                    nodes.Add(node);
                    addCatalogAction(item["id"].ToString(), node.Nodes);
                }
            };

            // Clearing first lets the method be called again, as simpleButton11 does after an
            // import, without doubling the tree.
            tvMaterialCatalog.Nodes.Clear();
            addCatalogAction("0", tvMaterialCatalog.Nodes);

            // ExpandAll runs once after the whole tree is built, so every level starts open.
            tvMaterialCatalog.ExpandAll();
        }

        /// <summary>
        /// 添加节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddCatalogNode_Click(object sender, EventArgs e)
        {
            // The handler runs only when ActionName is exactly "try". Any other value, null
            // included, returns at once.
            if (ActionName != "try")
            {
                return;
            }

            // 需要显示几个角量表
            string jsTable = CurrentViewMap.GetJsTable();


            // The dialog gets JsTable before ShowDialog, and its chosen codes are read from
            // Catalogs only after it returns OK.
            var frm = new AddClGroupFrm();
            // Starting from an empty string lets the loop below append with += from a known value.
            frm.JsTable = "";
            // Each HlItem appends "#TableCode&Name&Index&VSSKKX" followed by the index. An item
            // with TableCode "T1", Name "N" and Index 3 adds "#T1&N&3&VSSKKX3", so the string
            // always starts with '#'.
            if (this.HlItems != null && this.HlItems.Count > 0)
            {
                this.HlItems.ForEach(c =>
                {
                    frm.JsTable += "#";
                    frm.JsTable += string.Format("{0}&{1}&{2}&{3}", c.TableCode, c.Name, c.Index, String.Format("VSSKKX{0}", c.Index));
                });
            }
            else
            {
                // Without HlItems, the table string from CurrentViewMap is passed unchanged.
                frm.JsTable = jsTable;
            }

            // Cancel or any other result leaves the tree and _clZcItems untouched.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Chosen catalog codes that match no node in the tree are skipped.
                foreach (var catalogCode in frm.Catalogs)
                {
                    // The search walks tvMaterialCatalog from its roots, using Nodes to go down a
                    // level, and matches when an item's id prints the same as the chosen code.
                    TreeNode node = BilateralSearchHelper.FindTvItem<CustomCLZC>(tvMaterialCatalog.Nodes,
                        c =>
                        {
                            return c.id.ToString() == catalogCode;
                        }, c => c.Nodes, true);
                    if (node != null)
                    {
                        // One query runs for every pairing of the two type arrays. With 3 and 4
                        // entries that is 12 queries per chosen catalog.
                        foreach (string matType1 in MaterialTypes.MaterialTypeArr1)
                        {
                            foreach (string matType2 in MaterialTypes.MaterialTypeArr2)
                            {
                                // Only the catalog code and the two types vary between calls.
                                // Every other argument is the same fixed value for all queries.
                                DataSet ds = operate.GetCailiaos(catalogCode, matType1, matType2, "-1", "", "", 1, "name asc", 0, 0);
                                // A pairing with no rows is skipped, so only pairings that return
                                // data produce items.
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow r in ds.Tables[0].Rows)
                                    {
                                        // A fresh CustomCLB is filled per row and used only to
                                        // read values for the new CustomCLZC below.
                                        CustomCLB clb = new CustomCLB();
                                        // Each column is copied into the CustomCLB property of the
                                        // same name. Columns with no matching property are
                                        // skipped, and DBNull becomes null. A property type must
                                        // be one Convert.ChangeType can reach from the column
                                        // value, or the copy throws.
                                        foreach (DataColumn c in r.Table.Columns)
                                        {
                                            // GetProperty with only a name matches
                                            // case-sensitively, so a column named "name" does not
                                            // fill a property named "Name".
                                            PropertyInfo info = clb.GetType().GetProperty(c.ColumnName);
                                            if (info == null) continue;
                                            // The value is read through info.Name, which equals
                                            // the column name here, so r[info.Name] is the same
                                            // cell as r[c].
                                            info.SetValue(clb, r[info.Name] is DBNull || r[info.Name] == null ? null : Convert.ChangeType(r[info.Name], info.PropertyType), null);
                                        }

                                        // The code is built from LBCode, a space and Code, so the
                                        // duplicate check in AddCustomMat works per library row
                                        // and per node. All four prices start from the library
                                        // Price. JGZJ is ZongJia at two decimals, so 12.5 becomes
                                        // "12.50".
                                        AddCustomMat(new CustomCLZC
                                        {
                                            CanGl = 0,
                                            Code = CommonFun.CreateZxCode(string.Concat(clb.GetType().GetProperty("LBCode").GetValue(clb, null).ToString(), " ", clb.GetType().GetProperty("Code").GetValue(clb, null).ToString())),
                                            Name = clb.GetType().GetProperty("Name").GetValue(clb, null).ToString(),
                                            Remark = "系统内置数据",
                                            ParentId = node.Tag.Value<int>("id"),
                                            Type = clb.GetType().GetProperty("MatType").GetValue(clb, null).ToString(),
                                            Type2 = clb.GetType().GetProperty("MatType2").GetValue(clb, null).ToString(),
                                            Location = clb.GetType().GetProperty("LocInfo").GetValue(clb, null).ToString(),
                                            JobConent = "",
                                            Unit = clb.GetType().GetProperty("Unit").GetValue(clb, null).ToString(),
                                            ZxPriceFromCai = clb.GetType().GetProperty("Price").GetValue(clb, null).ToDecimal(),
                                            ZxPriceSelf = clb.GetType().GetProperty("Price").GetValue(clb, null).ToDecimal(),
                                            CzPriceFromCai = clb.GetType().GetProperty("Price").GetValue(clb, null).ToDecimal(),
                                            CzPriceSelf = clb.GetType().GetProperty("Price").GetValue(clb, null).ToDecimal(),
                                            CBX = "03",
                                            XH = clb.GetType().GetProperty("CaiHao").GetValue(clb, null).ToString(),
                                            GYFS = clb.GetType().GetProperty("LBCode").GetValue(clb, null).ToString(),
                                            JSJBX = clb.GetType().GetProperty("JBCode").GetValue(clb, null).ToString(),
                                            JGZJ = clb.GetType().GetProperty("ZongJia").GetValue(clb, null).ToDecimal().ToString("f2")
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// A null argument throws because node.Nodes is read at once. The recursion depth equals
        /// the length of the first-child chain below node.
        /// </summary>
        private CustomCLB agve(TreeListNode node)
        {
            // Only a leaf that has a value returns it. Because the loop returns on its first pass,
            // only the first child is followed at each level, and null comes back when that path
            // ends without a value.
            if (node.Nodes.Count == 0 && this.tlMaterial.GetDataItem(node) != null)
            {
                // GetDataItem is called a second time here. The as cast yields null for a value
                // that is not a CustomCLB, so a leaf holding a CustomCLZC also gives null.
                return this.tlMaterial.GetDataItem(node) as CustomCLB;
            }
            else
            {
                foreach (TreeListNode nodee in node.Nodes)
                {
                    return agve(nodee);
                }
            }
            return null;
        }

        /// <summary>
        /// 查看详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton21_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 记录行
        /// </summary>
        /// <param name="node"></param>
        private void LoacateNode(TreeNode node)
        {
            // Bounds has zero width when the old node is not laid out, and its colour is then left
            // alone. The new node is highlighted, scrolled into view and focused.
            if (tvMaterialCatalog.SelectedNode != null
                && tvMaterialCatalog.SelectedNode.Bounds.Width > 0)
                tvMaterialCatalog.SelectedNode.BackColor = Color.White;

            // Assigning SelectedNode raises AfterSelect, whose handler does nothing, so selecting
            // here changes no data.
            tvMaterialCatalog.SelectedNode = node;

            // The highlight is set after SelectedNode changes, so the next call finds this node as
            // the old selection and resets it to white.
            node.BackColor = Color.LightCyan;

            // EnsureVisible expands collapsed ancestors and scrolls the tree so the node is on
            // screen.
            node.EnsureVisible();

            // Focus moves to the tree so keyboard navigation continues from the located node.
            tvMaterialCatalog.Focus();
        }

        /// <summary>
        /// 点击了目录树
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvMaterialCatalog_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="filter"></param>
        private void BandData(string filter = null)
        {
            // The list is rebuilt from _clZcItems on every call. Only the descendants of selectCl
            // appear, and nothing is shown while selectCl is null.
            tlMaterial.ClearNodes();

            // With no selection, only the clearing above and the BandZcData call below run, so
            // both lists end empty.
            if (selectCl != null)
            {
                // Before Init or any add, _clZcItems is null and the tree list stays empty, yet
                // the ExpandAll and focus steps below still run.
                if (_clZcItems != null)
                {
                    // Declared as null first so the lambda can call itself for nested levels, in
                    // the same way as the catalog builder.
                    Action<List<CustomCLZC>, TreeListNodes, string> func = null;
                    func = (zc, nodes, parentId) =>
                    {
                        // Parent ids are compared as strings, so ParentId and id must print alike.
                        List<CustomCLZC> childs = zc.Where(c => c.ParentId.ToString() == parentId).ToList();

                        // An item with no children ends the recursion here. Its own row was
                        // already added by the caller.
                        if (childs.Count == 0) return;

                        // Each level scans the whole list. The root call plus one call per added
                        // item means a tree of 50 items costs 51 scans of _clZcItems.
                        foreach (CustomCLZC item in childs)
                        {
                            // The values go in by position and must follow the column order of the
                            // tree list.
                            TreeListNode itemNode = nodes.Add(new object[]{
                                (int)item.Type1,
                                item.Code,
                                item.Name,
                                item.GYFS,
                                item.JSJBX,
                                item.UnitWeight,
                                item.ZxYsMeasureHol,
                                item.NormRate,
                                item.PbMeasureHol,
                                item.Type2,
                                item.Type2Code.ToStringEx(),
                                item.Type2Json.ToStringEx(),
                                item.JBQDCode,
                                item.DefaultPrice,
                                item.DefaultSource,
                                item.ZxPriceSelf,
                                item.ZxPriceFromCai,
                                item.CzPriceSelf,
                                item.CzPriceFromCai,
                                item.CBX,
                                item.ZhuCaiType,
                                item.XH,
                                item.JGZJ,
                                item.ZhuCaiId,
                                item.GYFSNet,
                            }, item);
                            // Every item row gets the same state image index.
                            itemNode.StateImageIndex = 2;

                            // An item's ParentId can name another item's id, so items nest under
                            // items as well as under the CustomCLB entry.
                            func(zc, itemNode.Nodes, item.id.ToString());
                        }
                    };

                    // With selectCl.id 5, items whose ParentId is 5 become top-level rows, and
                    // items whose ParentId is one of their ids appear beneath them.
                    func(_clZcItems, tlMaterial.Nodes, selectCl.id.ToString());
                }
                // ExpandAll opens every nested level that was just built.
                tlMaterial.ExpandAll();
                // Assigning FocusedNode raises FocusedNodeChanged, which resets selectCl from the
                // new node and calls BandData again.
                if (tlMaterial.FocusedNode == null && tlMaterial.Nodes.Count > 0)
                    tlMaterial.FocusedNode = tlMaterial.Nodes[0];
            }
            // This runs whether or not an entry is selected, so the lower grid always follows the
            // same selectCl as the upper list.
            BandZcData();
        }

        /// <summary>
        /// 下方的资材表：所选项下的各个资材，一行一个，各列（Bm、Name、...）为其编辑的值；改一格即存回
        /// </summary>
        private void BandZcData()
        {
            // Detaching the handler means that, while the cells below are filled,
            // tlMaterialZc_CellValueChanged cannot run and save anything back through operate.
            tlMaterialZc.CellValueChanged -= tlMaterialZc_CellValueChanged;
            // The finally block reattaches the handler on every exit, including the early return
            // and any exception while rows are filled.
            try
            {
                tlMaterialZc.ClearNodes();
                if (selectCl == null || _clZcItems == null)
                    return;
                // Only direct children of selectCl appear here, compared as ints, while the upper
                // list also shows deeper levels and compares ids as strings.
                foreach (CustomCLZC item in _clZcItems.Where(c => c.ParentId == selectCl.id))
                {
                    // A null parent makes each row a root node, so this grid stays flat.
                    TreeListNode node = tlMaterialZc.AppendNode(null, null);
                    // The Tag holds the item, but the save-back handler finds it again through the
                    // Bm column and selectCl, not through Tag.
                    node.Tag = item;
                    // Keys are field names, and tlMaterialZc_CellValueChanged reads the same names
                    // back, so a key renamed here must be renamed there too. Gyfs_Net falls back
                    // to GYFS when GYFSNet is null, and both enum fields are stored as their int
                    // values.
                    var values = new Dictionary<string, object>
                    {
                        { "Bm", item.Code }, { "Name", item.Name }, { "Fl_Kind", item.Type }, { "Fl_Kind_Net", item.Type2 },
                        { "Fl_Kind_Code", item.Type2Code }, { "Fl_Kind_Json", item.Type2Json }, { "Cbx", item.CBX }, { "kbjc", item.CanGl },
                        { "Location", item.Location }, { "Market_Price", item.CzPriceSelf }, { "Ye_Price", item.ZxPriceSelf },
                        { "DefaultPrice", (int)item.DefaultPrice }, { "DefaultSource", (int)item.DefaultSource }, { "Gyfs_Net", item.GYFSNet ?? item.GYFS },
                        { "Jgzj", item.JGZJ }, { "JobConent", item.JobConent }, { "Norm_Rate", item.NormRate }, { "Pb_Code", item.PbCode },
                        { "Pb_Measure_Hol", item.PbMeasureHol }, { "Readme", item.Remark }, { "Xh", item.XH },
                        { "Zhucai_Type", item.ZhuCaiType.ToString() }, { "Zx_Ys_Code", item.ZxYsCode },
                        { "Zx_Ys_Measure_Hol", item.ZxYsMeasureHol }, { "Unit_Weight", item.UnitWeight }
                    };
                    // Each entry is written into the field of that name on the new row.
                    foreach (KeyValuePair<string, object> value in values)
                        node.SetValue(value.Key, value.Value);
                }
            }
            finally
            {
                tlMaterialZc.CellValueChanged += tlMaterialZc_CellValueChanged;
            }
        }

        #endregion


        #region tlMaterial

        /// <summary>
        /// _clItems must be loaded, since FirstOrDefault throws ArgumentNullException on a null
        /// list.
        /// </summary>
        private void DoGetNodeValue(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e)
        {
            // This is the reverse of DoSetNodeValue. The stored id is looked up in _clItems, and
            // an id with no match gives null.
            e.Value = _clItems.FirstOrDefault(m => m.id == e.Value.ToInt32());
        }

        /// <summary>
        /// tlMaterial 行改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoSetNodeValue(object sender, RaldaZa.UIControl.SetNodeValueEventArgs e)
        {
            if (e.Value is CustomCLB)
            {
                // A CustomCLB is stored as its id, and any other value passes through unchanged.
                e.Value = ((CustomCLB)e.Value).id;
            }
        }

        /// <summary>
        /// 选择操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlMaterial_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // With no focused node, the selection and the list below it are cleared.
            if (tlMaterial.FocusedNode == null)
            {
                selectCl = null;
                BandData();
                return;
            }

            // A focused row holding a CustomCLZC is an item of the selection, which stays (rebinding
            // would show only that item's own children and so empty the list). Any other value that
            // is not a CustomCLB clears selectCl.
            object focused = tlMaterial.GetDataItem(tlMaterial.FocusedNode);
            if (focused is CustomCLZC)
                return;
            // The as cast yields null for a value that is neither type, and BandData then empties
            // both lists.
            selectCl = focused as CustomCLB;
            BandData();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Refresh rebuilds both lists from the in-memory _clZcItems. It does not reload
            // anything from operate.
            BandData();
        }

        /// <summary>
        /// 外部工人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // The insert buttons share one template. Labour uses unit 工日, CBX "01" and RGF.
            // Machinery and equipment use 台班 where set, CBX "04" and JX. Materials use CBX "03"
            // and ZC, except consumables with "02".
            InsertCustomMat(new CustomCLZC
            {
                Type = "人工",
                Type2 = "外部工人",
                Code = CommonFun.CreateZxCode(Guid.NewGuid().ToString()),
                Name = "",
                Unit = "工日",
                JobConent = "",
                CBX = "01",
                CanGl = 1,
                GYFS = "",
                JSJBX = "",
                UnitWeight = "1",
                CzPriceFromCai = 0,
                CzPriceSelf = 0,
                ZxPriceFromCai = 0,
                ZxPriceSelf = 0,
                JGZJ = "0.00",
                ZhuCaiType = ZhuCaiTypeEnum.RGF,
                Location = "",
                Remark = "",
                XH = "",
                ZxYsMeasureHol = "0"
            });
        }

        /// <summary>
        /// 材料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            // The plain material template leaves Type2 and Unit empty and, like every template,
            // starts with UnitWeight "1" and zero prices.
            InsertCustomMat(new CustomCLZC
            {
                Type = "材料",
                Type2 = "",
                Code = CommonFun.CreateZxCode(Guid.NewGuid().ToString()),
                Name = "",
                Unit = "",
                JobConent = "",
                CBX = "03",
                CanGl = 0,
                GYFS = "",
                JSJBX = "",
                UnitWeight = "1",
                CzPriceFromCai = 0,
                CzPriceSelf = 0,
                ZxPriceFromCai = 0,
                ZxPriceSelf = 0,
                JGZJ = "0.00",
                ZhuCaiType = ZhuCaiTypeEnum.ZC,
                Location = "",

                ZxYsCode = "",
                PbCode = "",
                NormRate = null,
                ZxYsMeasureHol = "0",
                PbMeasureHol = null,

                Remark = "",
                XH = ""
            });
        }

        /// <summary>
        /// 机械
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton4_Click(object sender, EventArgs e)
        {
            // Plain machinery leaves Type2 and Unit empty, unlike the other machinery templates,
            // which set 台班.
            InsertCustomMat(new CustomCLZC
            {
                Type = "机械",
                Type2 = "",
                Code = CommonFun.CreateZxCode(Guid.NewGuid().ToString()),
                Name = "",
                Unit = "",
                JobConent = "",
                CBX = "04",
                CanGl = 0,
                GYFS = "",
                JSJBX = "",
                UnitWeight = "1",
                CzPriceFromCai = 0,
                CzPriceSelf = 0,
                ZxPriceFromCai = 0,
                ZxPriceSelf = 0,
                JGZJ = "0.00",
                ZhuCaiType = ZhuCaiTypeEnum.JX,
                Location = "",

                ZxYsCode = "",
                PbCode = "",
                NormRate = null,
                ZxYsMeasureHol = "0",
                PbMeasureHol = null,

                Remark = "",
                XH = ""
            });
        }

        /// <summary>
        /// 项目设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            // 项目设备 matches 外部机械, 自有机械 and 设备摊销 in every field except Type2.
            InsertCustomMat(new CustomCLZC
            {
                Type = "机械",
                Type2 = "项目设备",
                Code = CommonFun.CreateZxCode(Guid.NewGuid().ToString()),
                Name = "",
                Unit = "台班",
                JobConent = "",
                CBX = "04",
                CanGl = 0,
                GYFS = "",
                JSJBX = "",
                UnitWeight = "1",
                CzPriceFromCai = 0,
                CzPriceSelf = 0,
                ZxPriceFromCai = 0,
                ZxPriceSelf = 0,
                JGZJ = "0.00",
                ZhuCaiType = ZhuCaiTypeEnum.JX,
                Location = "",

                ZxYsCode = "",
                PbCode = "",
                NormRate = null,
                ZxYsMeasureHol = "0",
                PbMeasureHol = null,

                Remark = "",
                XH = ""
            });
        }

        /// <summary>
        /// 消耗材料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            // Consumables differ from plain materials only in Type2 and CBX "02".
            InsertCustomMat(new CustomCLZC
            {
                Type = "材料",
                Type2 = "消耗材料",
                Code = CommonFun.CreateZxCode(Guid.NewGuid().ToString()),
                Name = "",
                Unit = "",
                JobConent = "",
                CBX = "02",
                CanGl = 0,
                GYFS = "",
                JSJBX = "",
                UnitWeight = "1",
                CzPriceFromCai = 0,
                CzPriceSelf = 0,
                ZxPriceFromCai = 0,
                ZxPriceSelf = 0,
                JGZJ = "0.00",
                ZhuCaiType = ZhuCaiTypeEnum.ZC,
                Location = "",

                ZxYsCode = "",
                PbCode = "",
                NormRate = null,
                ZxYsMeasureHol = "0",
                PbMeasureHol = null,

                Remark = "",
                XH = ""
            });
        }

        /// <summary>
        /// 外部机械
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton7_Click(object sender, EventArgs e)
        {
            InsertCustomMat(new CustomCLZC
            {
                Type = "机械",
                Type2 = "外部机械",
                Code = CommonFun.CreateZxCode(Guid.NewGuid().ToString()),
                Name = "",
                Unit = "台班",
                JobConent = "",
                CBX = "04",
                CanGl = 0,
                GYFS = "",
                JSJBX = "",
                UnitWeight = "1",
                CzPriceFromCai = 0,
                CzPriceSelf = 0,
                ZxPriceFromCai = 0,
                ZxPriceSelf = 0,
                JGZJ = "0.00",
                ZhuCaiType = ZhuCaiTypeEnum.JX,
                Location = "",

                ZxYsCode = "",
                PbCode = "",
                NormRate = null,
                ZxYsMeasureHol = "0",
                PbMeasureHol = null,

                Remark = "",
                XH = ""
            });
        }

        /// <summary>
        /// 自有机械
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton10_Click(object sender, EventArgs e)
        {
            InsertCustomMat(new CustomCLZC
            {
                Type = "机械",
                Type2 = "自有机械",
                Code = CommonFun.CreateZxCode(Guid.NewGuid().ToString()),
                Name = "",
                Unit = "台班",
                JobConent = "",
                CBX = "04",
                CanGl = 0,
                GYFS = "",
                JSJBX = "",
                UnitWeight = "1",
                CzPriceFromCai = 0,
                CzPriceSelf = 0,
                ZxPriceFromCai = 0,
                ZxPriceSelf = 0,
                JGZJ = "0.00",
                ZhuCaiType = ZhuCaiTypeEnum.JX,
                Location = "",

                ZxYsCode = "",
                PbCode = "",
                NormRate = null,
                ZxYsMeasureHol = "0",
                PbMeasureHol = null,

                Remark = "",
                XH = ""
            });
        }

        /// <summary>
        /// 自有工人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton9_Click(object sender, EventArgs e)
        {
            // Like 外部工人, this labour template does not set ZxYsCode, PbCode, NormRate or
            // PbMeasureHol, so they keep their CustomCLZC defaults.
            InsertCustomMat(new CustomCLZC
            {
                Type = "人工",
                Type2 = "自有工人",
                Code = CommonFun.CreateZxCode(Guid.NewGuid().ToString()),
                Name = "",
                Unit = "工日",
                JobConent = "",
                CBX = "01",
                CanGl = 1,
                GYFS = "",
                JSJBX = "",
                UnitWeight = "1",
                CzPriceFromCai = 0,
                CzPriceSelf = 0,
                ZxPriceFromCai = 0,
                ZxPriceSelf = 0,
                JGZJ = "0.00",
                ZhuCaiType = ZhuCaiTypeEnum.RGF,
                Location = "",
                Remark = "",
                XH = "",
                ZxYsMeasureHol = "0"
            });
        }

        /// <summary>
        /// 设备摊销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton13_Click(object sender, EventArgs e)
        {
            InsertCustomMat(new CustomCLZC
            {
                Type = "机械",
                Type2 = "设备摊销",
                Code = CommonFun.CreateZxCode(Guid.NewGuid().ToString()),
                Name = "",
                Unit = "台班",
                JobConent = "",
                CBX = "04",
                CanGl = 0,
                GYFS = "",
                JSJBX = "",
                UnitWeight = "1",
                CzPriceFromCai = 0,
                CzPriceSelf = 0,
                ZxPriceFromCai = 0,
                ZxPriceSelf = 0,
                JGZJ = "0.00",
                ZhuCaiType = ZhuCaiTypeEnum.JX,
                Location = "",

                ZxYsCode = "",
                PbCode = "",
                NormRate = null,
                ZxYsMeasureHol = "0",
                PbMeasureHol = null,

                Remark = "",
                XH = ""
            });
        }

        /// <summary>
        /// 特征换算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton18_Click(object sender, EventArgs e)
        {
            // Feature conversion is the only template with CBX "05" and HSZC.
            InsertCustomMat(new CustomCLZC
            {
                Type = "特征换算",
                Type2 = "",
                Code = CommonFun.CreateZxCode(Guid.NewGuid().ToString()),
                Name = "",
                Unit = "",
                JobConent = "",
                CBX = "05",
                CanGl = 1,
                GYFS = "",
                JSJBX = "",
                UnitWeight = "1",
                CzPriceFromCai = 0,
                CzPriceSelf = 0,
                ZxPriceFromCai = 0,
                ZxPriceSelf = 0,
                JGZJ = "0.00",
                ZhuCaiType = ZhuCaiTypeEnum.HSZC,
                Location = "",

                ZxYsCode = "",
                PbCode = "",
                NormRate = null,
                ZxYsMeasureHol = "0",
                PbMeasureHol = null,

                Remark = "",
                XH = ""
            });
        }

        /// <summary>
        /// 添加资材
        /// </summary>
        /// <param name="customClzc"></param>
        private void AddCustomMat(CustomCLZC customClzc)
        {
            // The list is created on the first add, and BandData shows nothing until then.
            if (_clZcItems == null)
                _clZcItems = new List<CustomCLZC>();

            // A second item with the same ParentId and Code is dropped without notice, and the
            // view is not refreshed. Importing the same library row twice under one node therefore
            // adds it only once.
            if (_clZcItems.Where(c => c.ParentId == customClzc.ParentId && c.Code == customClzc.Code).Any())
                return;

            // Ids are the current maximum plus one, so with ids 1, 4 and 7 the next is 8, and the
            // first item gets 1. Removing the item with the highest id lets the next insert reuse
            // that id.
            customClzc.id = _clZcItems.Any() ? _clZcItems.Select(c => c.id).Max() + 1 : 1;
            // The item joins the list before InsertAt runs, so an exception from InsertAt leaves
            // it in _clZcItems and stops before the views are rebuilt.
            _clZcItems.Add(customClzc);
            // 存入用户补充材料库
            operate.InsertAt(customClzc);

            // The rebuild shows the new item only when it sits under the current selectCl. Items
            // imported under a catalog node elsewhere stay out of view.
            BandData(customClzc.Code);
        }

        private void InsertCustomMat(CustomCLZC customClzc)
        {
            if (selectCl == null)
            {
                // With nothing selected, items are parented to this placeholder with id -99999. It
                // stays in selectCl afterwards, so later inserts land under it too.
                selectCl = new CustomCLB()
                {
                    Code = "",
                    Unit = "",
                    Name = "我的资材",
                    id = -99999
                };
            }
            // Whatever Code and CanGl the button handlers put in their initializers is replaced
            // here. Every inserted row gets a fresh GUID-based code and CanGl 0, so the CanGl = 1
            // set by the labour and feature-conversion buttons never survives.
            customClzc.CanGl = 0;
            customClzc.Code = CommonFun.CreateZxCode(Guid.NewGuid().ToString());
            // ParentId comes from selectCl, so the new item becomes a top-level row of tlMaterial
            // under the focused entry.
            customClzc.ParentId = selectCl.id;
            customClzc.CanGl = 0;

            // AddCustomMat assigns the id and rebuilds both lists, so the lookup below searches
            // rows that already include the new item.
            AddCustomMat(customClzc);
            // _clZcItems is never null once AddCustomMat returns normally, since it creates the
            // list when missing.
            if (_clZcItems != null)
            {
                // Codes are GUID-based, so the lookup finds the item just added. It is then
                // focused, which reloads the view through FocusedNodeChanged.
                var zc = _clZcItems.FirstOrDefault(x => x.Code == customClzc.Code);

                tlMaterial.FocusedNode = tlMaterial.FindNodeByTag(zc);

            }

        }
        #endregion


        #region tlMaterialZc


        /// <summary>
        /// 编辑操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton17_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton16_Click(object sender, EventArgs e)
        {
            // Without a focused row, no question is asked and nothing changes.
            if (tlMaterial.FocusedNode == null)
                return;
            // Passing this as owner keeps the box in front of this form.
            var dr =
                DevExpress.XtraEditors.XtraMessageBox.Show(this, "现在确定要删除当前选定的数据行吗?", "询问",
                                                           MessageBoxButtons.OKCancel);

            if (dr != DialogResult.OK) return;

            // Only a focused row holding a CustomCLZC can be deleted, and only after OK in the
            // confirmation box.
            var clzc = tlMaterial.GetDataItem(tlMaterial.FocusedNode) as CustomCLZC;
            if (clzc == null) return;

            // The item is removed only from memory, and only that item. Items whose ParentId
            // points at it stay in _clZcItems but can no longer be reached from the tree.
            _clZcItems.Remove(clzc);
            // The storage call receives the item in a one-element list of BaseModel, so CustomCLZC
            // must derive from BaseModel for this to compile.
            operate.DeleteCustomMaterialZc(new List<BaseModel> { clzc });
            // After the rebuild, BandData focuses the first row when nothing is focused.
            BandData();
        }

        #endregion


        #region toolbar 补充材料

        /// <summary>
        /// 修改名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton25_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 移除节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton24_Click(object sender, EventArgs e)
        {
        }

        #endregion


        #region 

        private void tvMaterialCatalog_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the user cancels the edit. Cancelled and blank edits keep the old
            // name and leave LabelEdit on.
            if (e.Node == null || string.IsNullOrWhiteSpace(e.Label)) return;

            // The name is saved through operate before the tag is updated, so a failed save leaves
            // the tag with the old name.
            operate.UpdateCustomCllbName(e.Node.Tag.Value<int>("ID"), e.Label.Trim());

            e.Node.Tag.ParamObject().Name = e.Label.Trim();

            // LabelEdit is switched off after each rename, so it must be turned on again before
            // the next one.
            tvMaterialCatalog.LabelEdit = false;
        }

        private void simpleButton26_Click(object sender, EventArgs e)
        {
            // A new ProjectCatalog is created per click and is reached only from the dialog's
            // refresh callback.
            ProjectCatalog projectCatalog = new ProjectCatalog();
            // The using block disposes the dialog once ShowDialog returns.
            using (var content = new EditProjectCatalogNodeFrm())
            {
                content.FormRefreshMethod = new Action(() =>
                {
                    // The callback reloads projectCatalog, not tvMaterialCatalog.
                    projectCatalog.Init();
                }
                );
                // The title and the default tab both come from TabPageType.QdMaterial.
                content.Text = TabPageType.QdMaterial.ToString1();
                content.DefaultTabPageType = TabPageType.QdMaterial;
                // "0" is the same root parent id used when the tree is built.
                content.ParentNodeId = "0";
                // tvMaterialCatalog is not reloaded after the dialog closes.
                content.ShowDialog();
            }
        }

        private void simpleButton15_Click(object sender, EventArgs e)
        {
        }

        private void simpleButton14_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection. An entry with a blank unit stops with a
            // message.
            if (selectCl == null)
                return;

            if (string.IsNullOrWhiteSpace(selectCl.Unit))
            {
                XtraMessageBox.Show("此定额无单位值，无法使用清单定额库！");
                return;
            }
        }

        public void HideDy()
        {
        }

        #region 自定义列

        private void tlMaterial_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            // Only treeListColumn1 is custom drawn. Every other cell keeps the grid's own drawing.
            if (e.Column == treeListColumn1)
            {
                // The default cell is painted first, so the images and letters land on top of its
                // background.
                e.Painter.DrawObject(e.Info);

                // Character i of the text after the first '#' (none without one) is drawn on image i.
                // With "A#xyz" the first three images get x, y and z.
                var texts = (e.CellText ?? "").Split('#').Skip(1).FirstOrDefault() ?? "";
                // The image list comes from CommonObject, so both grids draw the same strip.
                var imgs = CommonObject.List1;

                int x = e.Bounds.Left;
                // h is the gap between images, and w is the image count that bounds the loop, not
                // a width.
                int h = 10;
                int w = imgs.Count;

                for (int i = 0; i < w; i++)
                {
                    // The image is centred vertically. A 20 px cell with a 16 px image gives Top +
                    // 2.
                    int y = e.Bounds.Top + (e.Bounds.Height - imgs[i].Height) / 2;

                    // Images sit 10 px apart. With 16 px wide images they start at Left, Left+26
                    // and Left+52.
                    var xx = x + h * i + imgs[i].Width * i;

                    GraphicsHelper.DrawImage(
                        e.Cache.Graphics,
                        imgs[i], xx, y);

                    // Characters past the last image are not drawn, so with three images and the
                    // text "wxyz" only w, x and y appear.
                    if (i < texts.Length)
                    {
                        // Each letter starts 5 px right of its image's left edge and 1 px above
                        // the image's top.
                        e.Cache.Graphics.DrawString(texts[i].ToString(), new Font("宋体", 9), Brushes.Black, new PointF(xx + 5, y - 1));
                    }
                }

                // Handled stops the grid from drawing the cell again over the images.
                e.Handled = true;
            }
        }

        private void tlMaterialZc_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            // This draws the same image strip as tlMaterial_CustomDrawNodeCell, for
            // treeListColumn6 of tlMaterialZc.
            if (e.Column == treeListColumn6)
            {
                e.Painter.DrawObject(e.Info);

                // treeListColumn6 has the field Fl_Kind, which BandZcData fills from item.Type, so
                // the letters come from the text after '#' in Type.
                var texts = (e.CellText ?? "").Split('#').Skip(1).FirstOrDefault() ?? "";
                var imgs = CommonObject.List1;

                int x = e.Bounds.Left;
                int h = 10;
                int w = imgs.Count;

                for (int i = 0; i < w; i++)
                {
                    int y = e.Bounds.Top + (e.Bounds.Height - imgs[i].Height) / 2;

                    var xx = x + h * i + imgs[i].Width * i;

                    GraphicsHelper.DrawImage(
                        e.Cache.Graphics,
                        imgs[i], xx, y);

                    if (i < texts.Length)
                    {
                        e.Cache.Graphics.DrawString(texts[i].ToString(), new Font("宋体", 9), Brushes.Black, new PointF(xx + 5, y - 1));
                    }
                }

                e.Handled = true;
            }
        }


        #endregion


        private void simpleButton19_Click(object sender, EventArgs e)
        {
            // Each click creates a new frmHl with one preset item before showing it.
            var hlWindow = new RaldaZa.QD2013.Data.QdViewShare_DataContrast.frmHl();
            hlWindow.DataItems.Add(new DataContrast.HlItem()
            {
                TableCode = "1400005",
                Name = "zxys",
                ReferId = "1W"
            });
            if (hlWindow.ShowDialog() == DialogResult.OK)
            {
                foreach (var item in hlWindow.SelectedHlItems)
                {
                    // The selected rate is applied to the focused row of tlMaterial. If that row
                    // holds no CustomCLZC, nothing changes.
                    var zc = tlMaterial.GetDataItem(tlMaterial.FocusedNode) as CustomCLZC;
                    // The focused row is the same on every pass, so a null here repeats for each
                    // item and the loop ends with no change.
                    if (zc == null) continue;

                    // ZxYsCode and ZxYsMeasureHol are always overwritten by the first chosen item,
                    // with RateValue printed through a double.
                    zc.ZxYsCode = item.RelId;
                    zc.ZxYsMeasureHol = ((double)item.RateValue).ToString();

                    // PbCode and NormRate are copied only when PbCode is exactly the empty string.
                    // A null PbCode is left as it is.
                    if (zc.PbCode == string.Empty)
                    {
                        zc.PbCode = item.RelId;
                        zc.NormRate = ((double)item.RateValue).ToString();
                    }

                    break; //只取第一个
                }
                hlWindow.Dispose();
                // The rebuild reads the changed fields, so the new values appear at once.
                this.BandData();
            }
        }

        #region 自定义行数据导入、查询


        private void simpleButton8_Click(object sender, EventArgs e)
        {
            // Each ZxMaterialCatalog is added to this list of CustomDataCatalog, so
            // ZxMaterialCatalog must derive from CustomDataCatalog.
            List<CustomDataCatalog> datacatalog = new List<CustomDataCatalog>();
            string id = "";
            if (tvMaterialCatalog.SelectedNode != null)
            {
                // The id of the selected catalog entry is kept as the export target. It stays
                // empty when nothing is selected.
                id = ((CustomDataCatalog)tvMaterialCatalog.SelectedNode.Tag).Id.ToString();
            }
            // Only direct children of the first root are exported, so the tree needs at least one
            // root. Only tags whose Value converts to 1 are included.
            foreach (TreeNode tn in tvMaterialCatalog.Nodes[0].Nodes)
            {
                // A new object per node means a skipped or failed node leaves nothing behind in
                // datacatalog.
                ZxMaterialCatalog list = new ZxMaterialCatalog();
                // Properties are read by reflection on the tag's runtime type, and a tag type with
                // no Value property is skipped.
                if (tn.Tag.GetType().GetProperty("Value") == null)
                {
                    continue;
                }

                // Add is the last step, so a node that fails part way is left out rather than
                // added half filled. The catch hides the failure.
                try
                {
                    if ((tn.Tag.GetType().GetProperty("Value").GetValue(tn.Tag, null).ToInt32()) == 1)
                    {
                        // RowNumber receives the raw Value, not the int it was compared with
                        // above.
                        list.GetType().GetProperty("RowNumber").SetValue(list, tn.Tag.GetType().GetProperty("Value").GetValue(tn.Tag, null), null);
                        // The creation time is stored in UTC.
                        list.GetType().GetProperty("CreateDateTime").SetValue(list, DateTime.UtcNow, null);
                        // CommonObject.UserId is recorded as the Author of every exported entry.
                        list.GetType().GetProperty("Author").SetValue(list, CommonObject.UserId, null);
                        list.GetType().GetProperty("Name").SetValue(list, tn.Tag.GetType().GetProperty("Name").GetValue(tn.Tag, null), null);
                        list.GetType().GetProperty("ParentId").SetValue(list, tn.Tag.GetType().GetProperty("ParentId").GetValue(tn.Tag, null), null);
                        // Type goes through int.Parse, so a non-numeric Type throws and the catch
                        // drops the node.
                        list.GetType().GetProperty("Type").SetValue(list, int.Parse(tn.Tag.GetType().GetProperty("Type").GetValue(tn.Tag, null).ToString()), null);
                        list.GetType().GetProperty("Id").SetValue(list, tn.Tag.GetType().GetProperty("Id").GetValue(tn.Tag, null), null);
                        list.GetType().GetProperty("RichContent").SetValue(list, tn.Tag.GetType().GetProperty("RichContent").GetValue(tn.Tag, null), null);
                        list.GetType().GetProperty("RichContentLastTime").SetValue(list, tn.Tag.GetType().GetProperty("RichContentLastTime").GetValue(tn.Tag, null), null);
                        list.GetType().GetProperty("RichContentLastAuthor").SetValue(list, tn.Tag.GetType().GetProperty("RichContentLastAuthor").GetValue(tn.Tag, null), null);
                        datacatalog.Add(list);
                    }
                }
                catch { }

            }
            var res = new ResponseJson() { Result = true };
            if (datacatalog.Count < 1)
            {
                res = new ResponseJson { Result = false, ErrMsg = "无数据" };
            }
            else
            {
                try
                {
                    // The list is serialized to JSON and written by SaveFile as MimeType.Data. A
                    // serializing or saving error goes to the catch below.
                    var filepath = SaveFile.SaveAsFiles(RaldaZa.Framework.Core.Serialization.Json.JsonHelper.SerializeObject(datacatalog), MimeType.Data);
                    res = new ResponseJson { Result = true, Data = filepath, TargetId = id };
                }
                catch (Exception ex)
                {
                    // The message keeps the exception text, its stack trace and a fixed note at
                    // the end.
                    res = new ResponseJson { Result = false, ErrMsg = ex.Message + "\r\n" + ex.StackTrace + "\r\n数据解析失败" };
                }
            }
        }

        private void simpleButton11_Click(object sender, EventArgs e)
        {
            ResponseJson responsejson = new ResponseJson();
            LoadFile _loadFile = new LoadFile();
            try
            {
                // Entries are saved one at a time. An error stops the loop and leaves the entries
                // saved before it in place.
                List<ZxMaterialCatalog> _cailiaos = _loadFile.GetFefresh<ZxMaterialCatalog>();
                // An empty list saves nothing, but the tree below is still reloaded.
                foreach (var _cailiao in _cailiaos)
                {
                    // Each SaveCatalog result is collected in responsejson in the order the
                    // entries come from the file.
                    responsejson.AddResult(operate.SaveCatalog(_cailiao));
                }
            }
            catch(Exception ex)
            {
                // The message joins a fixed text with the exception message.
                XtraMessageBox.Show("文件已损坏!"+ex.Message.ToString());
            }
            finally
            {
                // Setting the local to null only drops the reference.
                _loadFile = null;
            }

            // The tree is reloaded whether or not the import succeeded. This also replaces operate
            // with a new manager.
            GetMaterialCatalog();

        }

        #endregion

        private void btnExportXls_Click(object sender, EventArgs e)
        {
            using (var sfdExportExcel = new SaveFileDialog())
            {
                // The filter limits the dialog to .xlsx files.
                sfdExportExcel.Filter = "Excel2007(xlsx格式)|*.xlsx";
                // The timestamp in the file name is in UTC.
                sfdExportExcel.FileName = string.Format("库文件_{0:yyyyMMddHHmmsss}", DateTime.UtcNow) + ".xlsx";
                // Passing this makes the form the owner of the dialog.
                var res = sfdExportExcel.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    try
                    {
                        // The upper tree list is exported, not tlMaterialZc.
                        tlMaterial.ExportToXlsx(sfdExportExcel.FileName);
                        // The alert is shown only when the export returns without throwing.
                        CxQdView.ShowSelectFileAlert(this.Name, "导出资材集", "导出成功", sfdExportExcel.FileName);
                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show(ex.Message);
                    }
                }
            }
        }

        private void textEdit1_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke rebuilds the whole list.
            BandData(this.textEdit1.Text);
        }
        #endregion

        private void tlMaterialZc_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            // Before any load the list is null, and edits are ignored.
            if (_clZcItems == null) return;
            // selectCl must be set before a cell is edited. The row is matched by the "Bm" column
            // against Code among the selected entry's children, and if no item matches the edit is
            // ignored.
            CustomCLZC customClzc = _clZcItems.FirstOrDefault(c => c.Code == e.Node["Bm"].ToStringEx() && c.ParentId == selectCl.id);
            if (customClzc != null)
            {
                // Every field is copied back from the row, not just the edited cell. A column
                // missing from the row therefore overwrites its field as well.
                customClzc.CBX = e.Node["Cbx"].ToStringEx();
                // kbjc goes through ToInt32 and is the column that BandZcData filled from CanGl.
                customClzc.CanGl = e.Node["kbjc"].ToInt32();
                customClzc.Location = e.Node["Location"].ToStringEx();
                // Both Cz prices come from Market_Price and both Zx prices from Ye_Price. GYFS and
                // GYFSNet are both read from Gyfs_Net.
                customClzc.CzPriceFromCai = ((e.Node["Market_Price"].ToStringEx() ?? "0").ToDecimal());
                customClzc.CzPriceSelf = ((e.Node["Market_Price"].ToStringEx() ?? "0").ToDecimal());
                // DefaultPrice and DefaultSource are read as decimals and cast to their enums, the
                // reverse of the int casts in BandZcData.
                customClzc.DefaultPrice = (DefaultLibraryPriceTypeEnum)e.Node["DefaultPrice"].ToDecimal();
                customClzc.DefaultSource = (DefaultLibraryPriceSourceTypeEnum)e.Node["DefaultSource"].ToDecimal();
                customClzc.GYFS = e.Node["Gyfs_Net"].ToStringEx();
                // JGZJ falls back to "0" only when ToStringEx returns null.
                customClzc.JGZJ = e.Node["Jgzj"].ToStringEx() ?? "0";
                customClzc.JobConent = e.Node["JobConent"].ToStringEx();
                customClzc.GYFSNet = e.Node["Gyfs_Net"].ToStringEx();
                customClzc.Name = e.Node["Name"].ToStringEx();
                customClzc.NormRate = e.Node["Norm_Rate"].ToStringEx();
                customClzc.PbCode = e.Node["Pb_Code"].ToStringEx();
                customClzc.PbMeasureHol = ((e.Node["Pb_Measure_Hol"].ToStringEx() ?? "0").ToDecimal());
                customClzc.Remark = e.Node["Readme"].ToStringEx();
                customClzc.Type = e.Node["Fl_Kind"].ToStringEx();
                customClzc.Type2 = e.Node["Fl_Kind_Net"].ToStringEx();
                customClzc.Type2Code = e.Node["Fl_Kind_Code"].ToStringEx();
                customClzc.Type2Json = e.Node["Fl_Kind_Json"].ToStringEx();
                customClzc.XH = e.Node["Xh"].ToStringEx();
                // An empty Zhucai_Type falls back to ZC. Otherwise Enum.Parse accepts an enum name
                // or a number and throws on any other text.
                customClzc.ZhuCaiType = e.Node["Zhucai_Type"].ToStringEx() == null ? ZhuCaiTypeEnum.ZC : (ZhuCaiTypeEnum)(Enum.Parse(typeof(ZhuCaiTypeEnum), e.Node["Zhucai_Type"].ToStringEx()));
                customClzc.ZxPriceFromCai = ((e.Node["Ye_Price"].ToStringEx() ?? "0").ToDecimal());
                customClzc.ZxPriceSelf = ((e.Node["Ye_Price"].ToStringEx() ?? "0").ToDecimal());
                customClzc.ZxYsCode = e.Node["Zx_Ys_Code"].ToStringEx();
                // ZxYsMeasureHol and UnitWeight go through decimal and back to string, so the
                // stored text is the decimal's printed form.
                customClzc.ZxYsMeasureHol = ((e.Node["Zx_Ys_Measure_Hol"].ToStringEx() ?? "0").ToDecimal()).ToString();
                customClzc.UnitWeight = ((e.Node["Unit_Weight"].ToStringEx() ?? "0").ToDecimal()).ToString();
                // 改过的资材存回用户补充材料库
                operate.UpdateCustomMaterialZc(customClzc);
            }
        }

        /// <summary>
        /// The designer container is disposed only when disposing is true, and base.Dispose runs in
        /// every case.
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

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton13;
        private DevExpress.XtraEditors.SimpleButton btnExportXls;
        private DevExpress.XtraEditors.SimpleButton simpleButton11;
        private DevExpress.XtraEditors.SimpleButton simpleButton10;
        private DevExpress.XtraEditors.SimpleButton simpleButton9;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButton8;
        private DevExpress.XtraEditors.SimpleButton simpleButton7;
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton19;
        private DevExpress.XtraEditors.SimpleButton simpleButton14;
        private DevExpress.XtraEditors.SimpleButton simpleButton15;
        private DevExpress.XtraEditors.SimpleButton simpleButton16;
        private DevExpress.XtraEditors.SimpleButton simpleButton17;
        private DevExpress.XtraEditors.SimpleButton simpleButton18;
        private System.Windows.Forms.Panel panel6;
        private DevExpress.XtraEditors.SimpleButton simpleButton21;
        private DevExpress.XtraEditors.SimpleButton btnAddCatalogNode;
        private DevExpress.XtraEditors.SimpleButton simpleButton26;
        private DevExpress.XtraEditors.SimpleButton simpleButton24;
        private DevExpress.XtraEditors.SimpleButton simpleButton25;
        /// <summary>
        /// InitializeComponent sets HideSelection to false, so the selected catalog node stays
        /// marked after focus moves to the grids. LabelEdit is not set there, so a rename needs it
        /// turned on first.
        /// </summary>
        private System.Windows.Forms.TreeView tvMaterialCatalog;
        /// <summary>
        /// BandData fills its rows by position, and tlMaterial_CustomDrawNodeCell draws over its
        /// first column.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList tlMaterial;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbKind;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbGYFS;
        /// <summary>
        /// Its twelve columns use field names from the same key set that BandZcData writes and
        /// tlMaterialZc_CellValueChanged reads.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList tlMaterialZc;
        /// <summary>
        /// Holds the Fl_Kind field, which tlMaterialZc_CustomDrawNodeCell draws as an image strip.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn17;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn18;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn19;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn20;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn21;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;

        /// <summary>
        /// Fill-docked panel3 is added first, so it takes whatever space the Top, Bottom and Left
        /// panels leave. Changing the Controls.Add order changes the layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton7 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton8 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton9 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton10 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton11 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton13 = new DevExpress.XtraEditors.SimpleButton();
            this.btnExportXls = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton14 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton15 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton16 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton17 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton18 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton19 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton21 = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddCatalogNode = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton24 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton25 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton26 = new DevExpress.XtraEditors.SimpleButton();
            this.tvMaterialCatalog = new System.Windows.Forms.TreeView();
            this.tlMaterial = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn14 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmbKind = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cmbGYFS = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tlMaterialZc = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn15 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn16 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn17 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn18 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn19 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn20 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn21 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlMaterial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGYFS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlMaterialZc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnExportXls);
            this.panel1.Controls.Add(this.simpleButton11);
            this.panel1.Controls.Add(this.simpleButton8);
            this.panel1.Controls.Add(this.simpleButton13);
            this.panel1.Controls.Add(this.simpleButton10);
            this.panel1.Controls.Add(this.simpleButton9);
            this.panel1.Controls.Add(this.simpleButton7);
            this.panel1.Controls.Add(this.simpleButton6);
            this.panel1.Controls.Add(this.simpleButton5);
            this.panel1.Controls.Add(this.simpleButton4);
            this.panel1.Controls.Add(this.simpleButton3);
            this.panel1.Controls.Add(this.simpleButton2);
            this.panel1.Controls.Add(this.simpleButton1);
            this.panel1.Controls.Add(this.textEdit1);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 44);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(160, 44);
            // 
            // radioButton1
            // 
            this.radioButton1.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(75, 26);
            this.radioButton1.Checked = true;
            // 
            // radioButton2
            // 
            this.radioButton2.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(75, 26);
            // 
            // textEdit1
            // 
            this.textEdit1.Dock = System.Windows.Forms.DockStyle.Left;
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(150, 20);
            this.textEdit1.TextChanged += new System.EventHandler(this.textEdit1_TextChanged);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Text = "刷新";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Text = "外部工人";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Text = "材料";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Text = "机械";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Text = "项目设备";
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Text = "消耗材料";
            this.simpleButton6.Click += new System.EventHandler(this.simpleButton6_Click);
            // 
            // simpleButton7
            // 
            this.simpleButton7.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Text = "外部机械";
            this.simpleButton7.Click += new System.EventHandler(this.simpleButton7_Click);
            // 
            // simpleButton9
            // 
            this.simpleButton9.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Text = "自有工人";
            this.simpleButton9.Click += new System.EventHandler(this.simpleButton9_Click);
            // 
            // simpleButton10
            // 
            this.simpleButton10.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton10.Name = "simpleButton10";
            this.simpleButton10.Text = "自有机械";
            this.simpleButton10.Click += new System.EventHandler(this.simpleButton10_Click);
            // 
            // simpleButton13
            // 
            this.simpleButton13.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton13.Name = "simpleButton13";
            this.simpleButton13.Text = "设备摊销";
            this.simpleButton13.Click += new System.EventHandler(this.simpleButton13_Click);
            // 
            // simpleButton8
            // 
            this.simpleButton8.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.Click += new System.EventHandler(this.simpleButton8_Click);
            // 
            // simpleButton11
            // 
            this.simpleButton11.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton11.Name = "simpleButton11";
            this.simpleButton11.Click += new System.EventHandler(this.simpleButton11_Click);
            // 
            // btnExportXls
            // 
            this.btnExportXls.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnExportXls.Name = "btnExportXls";
            this.btnExportXls.Click += new System.EventHandler(this.btnExportXls_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tvMaterialCatalog);
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 556);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.simpleButton26);
            this.panel6.Controls.Add(this.simpleButton24);
            this.panel6.Controls.Add(this.simpleButton25);
            this.panel6.Controls.Add(this.simpleButton21);
            this.panel6.Controls.Add(this.btnAddCatalogNode);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(240, 30);
            // 
            // btnAddCatalogNode
            // 
            this.btnAddCatalogNode.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAddCatalogNode.Name = "btnAddCatalogNode";
            this.btnAddCatalogNode.Text = "添加节点";
            this.btnAddCatalogNode.Click += new System.EventHandler(this.btnAddCatalogNode_Click);
            // 
            // simpleButton21
            // 
            this.simpleButton21.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton21.Name = "simpleButton21";
            this.simpleButton21.Text = "查看详情";
            this.simpleButton21.Click += new System.EventHandler(this.simpleButton21_Click);
            // 
            // simpleButton25
            // 
            this.simpleButton25.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton25.Name = "simpleButton25";
            this.simpleButton25.Text = "修改名称";
            this.simpleButton25.Click += new System.EventHandler(this.simpleButton25_Click);
            // 
            // simpleButton24
            // 
            this.simpleButton24.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton24.Name = "simpleButton24";
            this.simpleButton24.Text = "移除节点";
            this.simpleButton24.Click += new System.EventHandler(this.simpleButton24_Click);
            // 
            // simpleButton26
            // 
            this.simpleButton26.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton26.Name = "simpleButton26";
            this.simpleButton26.Click += new System.EventHandler(this.simpleButton26_Click);
            // 
            // tvMaterialCatalog
            // 
            this.tvMaterialCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMaterialCatalog.HideSelection = false;
            this.tvMaterialCatalog.Name = "tvMaterialCatalog";
            this.tvMaterialCatalog.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvMaterialCatalog_AfterLabelEdit);
            this.tvMaterialCatalog.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMaterialCatalog_AfterSelect);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tlMaterial);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            // 
            // tlMaterial
            // 
            this.tlMaterial.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn14,
            this.treeListColumn7,
            this.treeListColumn13,
            this.treeListColumn10});
            this.tlMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlMaterial.Name = "tlMaterial";
            this.tlMaterial.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbKind,
            this.cmbGYFS});
            this.tlMaterial.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlMaterial_FocusedNodeChanged);
            this.tlMaterial.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlMaterial_CustomDrawNodeCell);
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.VisibleIndex = 3;
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.VisibleIndex = 4;
            this.treeListColumn14.Name = "treeListColumn14";
            this.treeListColumn14.VisibleIndex = 5;
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.VisibleIndex = 6;
            this.treeListColumn13.Name = "treeListColumn13";
            this.treeListColumn13.VisibleIndex = 7;
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.VisibleIndex = 8;
            this.cmbKind.Name = "cmbKind";
            this.cmbGYFS.Name = "cmbGYFS";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tlMaterialZc);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(760, 220);
            // 
            // tlMaterialZc
            // 
            this.tlMaterialZc.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn6,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn11,
            this.treeListColumn12,
            this.treeListColumn15,
            this.treeListColumn16,
            this.treeListColumn17,
            this.treeListColumn18,
            this.treeListColumn19,
            this.treeListColumn20,
            this.treeListColumn21});
            this.tlMaterialZc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlMaterialZc.Name = "tlMaterialZc";
            this.tlMaterialZc.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.repositoryItemMemoEdit1});
            this.tlMaterialZc.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlMaterialZc_CustomDrawNodeCell);
            this.tlMaterialZc.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.tlMaterialZc_CellValueChanged);
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.FieldName = "Fl_Kind";
            this.treeListColumn6.Caption = "类别";
            this.treeListColumn6.VisibleIndex = 0;
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.FieldName = "Bm";
            this.treeListColumn8.Caption = "编码";
            this.treeListColumn8.VisibleIndex = 1;
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.FieldName = "Name";
            this.treeListColumn9.Caption = "名称";
            this.treeListColumn9.VisibleIndex = 2;
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.FieldName = "Gyfs_Net";
            this.treeListColumn11.Caption = "供应方式";
            this.treeListColumn11.VisibleIndex = 3;
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.FieldName = "Unit_Weight";
            this.treeListColumn12.Caption = "单位重量";
            this.treeListColumn12.VisibleIndex = 4;
            this.treeListColumn15.Name = "treeListColumn15";
            this.treeListColumn15.FieldName = "Market_Price";
            this.treeListColumn15.Caption = "参考价";
            this.treeListColumn15.VisibleIndex = 5;
            this.treeListColumn16.Name = "treeListColumn16";
            this.treeListColumn16.FieldName = "Ye_Price";
            this.treeListColumn16.Caption = "执行价";
            this.treeListColumn16.VisibleIndex = 6;
            this.treeListColumn17.Name = "treeListColumn17";
            this.treeListColumn17.FieldName = "Cbx";
            this.treeListColumn17.Caption = "成本项";
            this.treeListColumn17.VisibleIndex = 7;
            this.treeListColumn18.Name = "treeListColumn18";
            this.treeListColumn18.FieldName = "Xh";
            this.treeListColumn18.Caption = "型号";
            this.treeListColumn18.VisibleIndex = 8;
            this.treeListColumn19.Name = "treeListColumn19";
            this.treeListColumn19.FieldName = "Location";
            this.treeListColumn19.Caption = "产地";
            this.treeListColumn19.VisibleIndex = 9;
            this.treeListColumn20.Name = "treeListColumn20";
            this.treeListColumn20.FieldName = "Jgzj";
            this.treeListColumn20.Caption = "价格合计";
            this.treeListColumn20.VisibleIndex = 10;
            this.treeListColumn21.Name = "treeListColumn21";
            this.treeListColumn21.FieldName = "Readme";
            this.treeListColumn21.Caption = "备注";
            this.treeListColumn21.VisibleIndex = 11;
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.simpleButton19);
            this.panel5.Controls.Add(this.simpleButton18);
            this.panel5.Controls.Add(this.simpleButton17);
            this.panel5.Controls.Add(this.simpleButton16);
            this.panel5.Controls.Add(this.simpleButton15);
            this.panel5.Controls.Add(this.simpleButton14);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(760, 30);
            // 
            // simpleButton14
            // 
            this.simpleButton14.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton14.Name = "simpleButton14";
            this.simpleButton14.Click += new System.EventHandler(this.simpleButton14_Click);
            // 
            // simpleButton15
            // 
            this.simpleButton15.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton15.Name = "simpleButton15";
            this.simpleButton15.Click += new System.EventHandler(this.simpleButton15_Click);
            // 
            // simpleButton16
            // 
            this.simpleButton16.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton16.Name = "simpleButton16";
            this.simpleButton16.Text = "删除";
            this.simpleButton16.Click += new System.EventHandler(this.simpleButton16_Click);
            // 
            // simpleButton17
            // 
            this.simpleButton17.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton17.Name = "simpleButton17";
            this.simpleButton17.Text = "编辑";
            this.simpleButton17.Click += new System.EventHandler(this.simpleButton17_Click);
            // 
            // simpleButton18
            // 
            this.simpleButton18.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton18.Name = "simpleButton18";
            this.simpleButton18.Text = "特征换算";
            this.simpleButton18.Click += new System.EventHandler(this.simpleButton18_Click);
            // 
            // simpleButton19
            // 
            this.simpleButton19.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton19.Name = "simpleButton19";
            this.simpleButton19.Click += new System.EventHandler(this.simpleButton19_Click);
            // 
            // CallSupplementaryLibraryFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CallSupplementaryLibraryFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlMaterial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGYFS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlMaterialZc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
