/*
 * Lists the SQLite files found in a configured folder, then builds a catalogue tree from the 台帐
 * table of the chosen file and the bundle list from its 绑材 table, and hands the rows the user
 * picks to InvokeDataActionKindEntity. Choosing a file, refreshing and importing from Excel all
 * run the same reload: LoadCatalog, then LoadData, which calls LoadChild before binding. Tree
 * selection and the search box each rebind tlZcItems to a filtered view of _dataList, and _canFind
 * lets the reload reset the search box without filtering. Init must run once before any of this,
 * because only LoadFileList attaches the combo's selection handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.BaseNavigation;
using System.Data.SQLite;
using System.IO;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// Navigation panel listing the material-library .db files, the catalogue tree of the selected
    /// file and its bundled items. Filtering by tree selection and by search text both rebuild the
    /// tlZcItems data source from _dataList.
    /// </summary>
    public class DlBcZcMaterialNavigationFrm : BaseNavigationViewFrom
    {
        #region 私有字段
        /// <summary>
        /// All 台帐 rows of the current file, in Parent order. LoadCatalog replaces it. LoadNodes and
        /// LoadChild both scan it by CatalogID or Parent.
        /// </summary>
        List<ZcCatalog> _catalogList;
        /// <summary>
        /// Top-level items, meaning rows whose MatID column is 0. Every filter and search starts
        /// from this list. It stays null until a file is first loaded, and TextChanged checks for
        /// that.
        /// </summary>
        List<ZcItem> _dataList;
        /// <summary>
        /// Sub-materials, meaning rows whose MatID column is not 0. LoadChild appends objects that
        /// are already here, so one object can appear more than once.
        /// </summary>
        List<ZcItem> _childDataList;

        /// <summary>
        /// While false, TextChanged and AfterSelect return at once, so resetting the search box
        /// does not refilter the list.
        /// </summary>
        bool _canFind = true;
        #endregion

        #region 构造函数
        /// <summary>
        /// Only builds the controls. No file is read until Init runs.
        /// </summary>
        public DlBcZcMaterialNavigationFrm()
        {
            // Attaches the tree, search box and list handlers. The combo's SelectedIndexChanged is
            // attached later, in LoadFileList.
            InitializeComponent();


        }

        /// <summary>
        /// Passes the event arguments unchanged to the GetNodeValueEventArgs overload of
        /// SetMaterialValueForGet.
        /// </summary>
        private void DoGetNodeValueEvent(object sender, UIControl.GetNodeValueEventArgs e)
        {
            this.InvokeDataActionKindEntity.SetMaterialValueForGet(e);
        }

        #endregion

        #region 基类方法
        /// <summary>
        /// The order matters: the file list must be filled before InitConfigExcel counts it, and
        /// the panel is wired after the first file has loaded.
        /// </summary>
        public override void Init()
        {
            // Selecting the last file inside this call already runs the full reload, search-box
            // reset included.
            this.LoadFileList();
            // Reads cmbFiles.Items.Count, so it must come after LoadFileList.
            this.InitConfigExcel();

            // The panel fires the same InvokeDataAction as a double-click on the list.
            this.pnlAddKind.OnDataAction += InvokeDataAction;
            // Gives the panel the same entity this form passes picked rows to.
            this.pnlAddKind.InvokeDataActionKindEntity = this.InvokeDataActionKindEntity;

            // Setting the placeholder raises TextChanged, which returns on this exact text, so
            // nothing filters _dataList before a file is loaded.
            this.txtSearch.Text = "请输入名称编码查询";
            // The grey colour marks placeholder text. txtSearch_Enter turns it black when it
            // clears the box.
            this.txtSearch.ForeColor = System.Drawing.Color.Gray;

            // Panel2 holds tlZcItems and pnlAddKind, so both start hidden.
            this.splitContainer1.Panel2Collapsed = true;
        }





        /// <summary>
        /// 装材文件列表
        /// </summary>
        private void LoadFileList()
        {
            //取出当前文件存储位置 
            var sPath = System.Configuration.ConfigurationManager.AppSettings["ZhuangCaiFile"];
            // With no folder the combo stays empty and the selection handler is never attached.
            if (!Directory.Exists(sPath)) return;
            // sPath comes straight from configuration. Directory.Exists returns false for a
            // missing key, so that case stops at the check above.
            DirectoryInfo root = new DirectoryInfo(sPath);
            var list = root.GetFiles("*.db");
            foreach (var file in list)
            {
                // Skips a file that was removed after GetFiles listed it.
                if (file.Exists == false) continue;
                var item = new LibraryEntry();
                // The combo shows the name without its extension. Path is kept separately, because
                // it is what LoadData, LoadCatalog and the import open.
                item.Name = GetFileName(file.Name);
                item.Path = file.FullName;
                cmbFiles.Items.Add(item);
            }
            // The handler is attached before the selection is set, so the initial selection loads
            // its file.
            cmbFiles.SelectedIndexChanged += new EventHandler(cmbFiles_SelectedIndexChanged);
            // Sorted is true on the combo, so this picks the last entry in sorted order. With no
            // files it is -1, which clears the selection.
            cmbFiles.SelectedIndex = cmbFiles.Items.Count - 1;
        }


        /// <summary>
        /// Strips only the last extension, so "main.old.db" is shown as "main.old".
        /// </summary>
        private string GetFileName(string filepath)
        {
            return Path.GetFileNameWithoutExtension(filepath);
        }


        /// <summary>
        /// Runs for the initial selection, every later pick, Refresh and the end of an Excel
        /// import. Each run rebuilds the tree, which drops the tree selection, and rebinds the full
        /// list.
        /// </summary>
        void cmbFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // LoadChild, called from LoadData, reads treeView1 and _catalogList, which LoadCatalog
            // rebuilds. Swapping these two calls changes which tree LoadChild walks.
            LoadCatalog();
            // Binds all of _dataList, which undoes any tree or text filter left over from before.
            LoadData();
            // Expands all rows bound by LoadData so nested rows are visible right away.
            tlZcItems.ExpandAll();
            // Raised before the placeholder is written back and lowered again straight after, so
            // only this reset is ignored.
            this._canFind = false;
            this.txtSearch.Text = "请输入名称编码查询";
            this.txtSearch.ForeColor = System.Drawing.Color.Gray;

            this._canFind = true;
        }

        /// <summary>
        /// Reads every 绑材 row of the selected file and splits the rows by their MatID column. It
        /// needs a selected combo item, since the cast and .Path run before any query. LoadCatalog
        /// must run first.
        /// </summary>
        public void LoadData()
        {
            // New lists each time, so rows from the previously chosen file never mix with the new
            // ones.
            _dataList = new List<ZcItem>();
            _childDataList = new List<ZcItem>();


            // FailIfMissing=false makes SQLite create an empty file for a missing path instead of
            // failing at open.
            string conn = "Data Source=" + ((LibraryEntry)cmbFiles.SelectedItem).Path + ";Pooling=true;FailIfMissing=false";
            SQLiteHelper hepler = new SQLiteHelper(conn);
            string sql;
            sql = @"select Idx,Parent,ParentZjId,MatID,BH,MC,BZXS,DW,GG,DZ,SL,YSLX,WZSX,RY,QY,ZXS,LB from 绑材";

            // The using block disposes the reader once every row has been read.
            using (SQLiteDataReader reader = hepler.ExecReader(CommandType.Text, sql))
            {
                while (reader.Read())
                {
                    ZcItem item = new ZcItem();
                    // MatID takes the ParentZjId column. The MatID column only decides which list
                    // the row goes to, below.
                    item.MatID = (int)reader.GetValue("ParentZjId");
                    // The Parent column is the CatalogID of the 台帐 row this item is filed under.
                    // Tree filtering and LoadChild match catalogues on it.
                    item.CatalogId = (int)reader.GetValue("Parent");
                    item.BH = reader.GetValue("BH").ToString();
                    item.MC = reader.GetValue("MC").ToString();
                    // The (int) and (double) casts unbox, so they need GetValue to return exactly
                    // an int or a double. Any other type, or a database NULL, throws
                    // InvalidCastException. The Convert.ToInt32 calls below accept any numeric
                    // type.
                    item.BZXS = (double)reader.GetValue("BZXS");
                    item.DW = reader.GetValue("DW").ToString();
                    item.GG = reader.GetValue("GG").ToString();
                    item.DZ = (double)reader.GetValue("DZ");
                    item.SL = (double)reader.GetValue("SL");
                    item.YSLX = reader.GetValue("YSLX").ToString();
                    item.WZSX = reader.GetValue("WZSX").ToString();
                    // Convert.ToInt32 rounds stored reals to even, e.g. 2.5 becomes 2 and 3.5
                    // becomes 4.
                    item.RY = Convert.ToInt32(reader.GetValue("RY"));
                    item.QY = Convert.ToInt32(reader.GetValue("QY"));
                    // CY is filled from the ZXS column.
                    item.CY = Convert.ToInt32(reader.GetValue("ZXS"));
                    item.LB = reader.GetValue("LB").ToString();
                    // Every item loaded here gets the same GYFS.
                    item.GYFS = "绑扎";

                    //该数据是装集数据
                    if ((int)reader.GetValue("MatID") == 0) _dataList.Add(item);
                    else _childDataList.Add(item);

                }
            }
            // Must run before binding, because it sets ParentZjId, which tlZcItems reads as its
            // parent field. It also walks treeView1, which LoadCatalog has just rebuilt.
            LoadChild();
            tlZcItems.SetDataSource(_dataList);
        }

        /// <summary>
        /// Rebuilds treeView1 from 台帐. The file needs at least one Parent 0 row, otherwise Nodes[0]
        /// throws. For example, rows (13, Parent 0), (20, Parent 13) and (21, Parent 20) give a
        /// root 13, a child 20 and a grandchild 21.
        /// </summary>
        public void LoadCatalog()
        {
            // Replaced on every call. LoadNodes and LoadChild read only this list, never the
            // database.
            _catalogList = new List<ZcCatalog>();
            string conn = "Data Source=" + ((LibraryEntry)cmbFiles.SelectedItem).Path + ";Pooling=true;FailIfMissing=false";
            SQLiteHelper hepler = new SQLiteHelper(conn);
            string sql = @"select CatalogID,Parent,MC,BH,Idx from 台帐 order by Parent";

            using (SQLiteDataReader reader = hepler.ExecReader(CommandType.Text, sql))
            {
                while (reader.Read())
                {
                    ZcCatalog item = new ZcCatalog();
                    // The same unboxing casts as in LoadData, so CatalogID, Parent and Idx must
                    // come back as int.
                    item.CatalogID = (int)reader.GetValue("CatalogID");
                    item.Parent = (int)reader.GetValue("Parent");
                    item.Idx = (int)reader.GetValue("Idx");
                    item.BH = reader.GetValue("BH").ToString();
                    item.MC = reader.GetValue("MC").ToString();
                    _catalogList.Add(item);
                }
            }

            // Removes the previous file's nodes before the new tree is built.
            treeView1.Nodes.Clear();
            ZcCatalog catalog = null;

            foreach (ZcCatalog item in _catalogList)
            {
                // Each Parent 0 row clears the tree. Rows are ordered by Parent, so the last
                // Parent 0 row is the only root kept.
                if (item.Parent == 0)
                {
                    treeView1.Nodes.Clear();
                    // Each node's Name is its CatalogID as text. LoadNodes, LoadChild, AfterSelect
                    // and the Excel import all parse it back to int.
                    treeView1.Nodes.Add(item.CatalogID.ToString(), item.MC);
                }
                // Rows with Parent 13 become the second level under that root, whatever the root's
                // CatalogID. Nodes[0] needs a Parent 0 row to exist.
                if (item.Parent == 13)
                {
                    // A separate copy used only to supply the node's key and text. It is not
                    // stored anywhere.
                    catalog = new ZcCatalog();
                    catalog.CatalogID = item.CatalogID;
                    catalog.Parent = item.Parent;
                    catalog.MC = item.MC;
                    treeView1.Nodes[0].Nodes.Add(catalog.CatalogID.ToString(), catalog.MC);;
                }
            }
            // Deeper levels hang off second-level nodes only. Rows not reachable from them get no
            // node.
            foreach (TreeNode node in treeView1.Nodes[0].Nodes)
            {
                // Node names were written from ints above, so this parse always succeeds.
                LoadNodes(Convert.ToInt32(node.Name), node);
            }


        }

        /// <summary>
        /// 加载子节点
        /// </summary>
        /// <param name="parentID">当前父节点ID</param>
        /// <param name="node">当前节点</param>
        private void LoadNodes(int parentID, TreeNode node)
        {
            foreach (ZcCatalog item in _catalogList)
            {
                if (item.Parent == parentID)
                {
                    node.Nodes.Add(item.CatalogID.ToString(), item.MC);
                }
            }

            // The loop starts only after all siblings have been added, so each recursion sees a
            // complete node.Nodes.
            foreach (TreeNode n in node.Nodes)
            {
                LoadNodes(Convert.ToInt32(n.Name), n);
            }
        }


        /// <summary>
        /// One combo entry. Name is the display text (DisplayMember) and Path the full file path
        /// used in the connection strings.
        /// </summary>
        internal class LibraryEntry
        {
            private string _name;
            private string _path;
            public string Name { get { return _name; } set { _name = value; } }
            public string Path { get { return _path; } set { _path = value; } }
        }

        /// <summary>
        /// One row of 台帐. Parent holds the CatalogID of the parent row, and 0 marks a root.
        /// </summary>
        internal class ZcCatalog
        {
            private int _catalogID;
            private int _idx;
            private string _mc;
            private string _bh;
            private int _parent;
            public int CatalogID { get { return _catalogID; } set { _catalogID = value; } }
            /// <summary>
            /// LoadChild descends into a catalogue's child nodes only when this value is 0.
            /// </summary>
            public int Idx { get { return _idx; } set { _idx = value; } }
            public string MC { get { return _mc; } set { _mc = value; } }
            public string BH { get { return _bh; } set { _bh = value; } }
            public int Parent { get { return _parent; } set { _parent = value; } }
        }
        /// <summary>
        /// One row of 绑材. The list columns bind to these property names through FieldName strings,
        /// so renaming a property unbinds its column. DYDE, DEDW, SHL, DJ, WZLB and PYM are never
        /// set here.
        /// </summary>
        internal class ZcItem
        {
            private string _dyde;
            private string _dedw;
            private string _mc;
            private string _bh;
            private string _dw;
            private string _gg;
            private double _dz;
            private double _shl;
            private double _dj;
            private string _wzlb;
            private string _pym;
            private string _lb;
            private int _catalogId;
            private double _sl;
            private double _bzxs;
            private int _parentZjId;
            private int _matID;
            private int _ry;
            private int _qy;
            private int _cy;
            private string _yslx;
            private string _wzsx;
            private string _gyfs;
            public string DYDE { get { return _dyde; } set { _dyde = value; } }
            public string DEDW { get { return _dedw; } set { _dedw = value; } }
            public string MC { get { return _mc; } set { _mc = value; } }
            public string BH { get { return _bh; } set { _bh = value; } }
            public string DW { get { return _dw; } set { _dw = value; } }
            public string GG { get { return _gg; } set { _gg = value; } }
            public double DZ { get { return _dz; } set { _dz = value; } }
            public double SHL { get { return _shl; } set { _shl = value; } }
            public double DJ { get { return _dj; } set { _dj = value; } }
            public string WZLB { get { return _wzlb; } set { _wzlb = value; } }
            public string PYM { get { return _pym; } set { _pym = value; } }
            public string LB { get { return _lb; } set { _lb = value; } }
            public int CatalogId { get { return _catalogId; } set { _catalogId = value; } }
            public double SL { get { return _sl; } set { _sl = value; } }
            /// <summary>
            /// InvokeDataAction overwrites this on sub-materials with the picked item's SL.
            /// </summary>
            public double BZXS { get { return _bzxs; } set { _bzxs = value; } }
            /// <summary>
            /// tlZcItems uses this as its ParentFieldName, so its value decides where a row sits in
            /// the list.
            /// </summary>
            public int ParentZjId { get { return _parentZjId; } set { _parentZjId = value; } }
            /// <summary>
            /// LoadData fills this from the ParentZjId column, not the MatID column.
            /// InvokeDataAction copies it into each sub-material's ParentZjId.
            /// </summary>
            public int MatID { get { return _matID; } set { _matID = value; } }
            public int RY { get { return _ry; } set { _ry = value; } }
            public int QY { get { return _qy; } set { _qy = value; } }
            /// <summary>
            /// Filled from the ZXS column.
            /// </summary>
            public int CY { get { return _cy; } set { _cy = value; } }
            public string YSLX { get { return _yslx; } set { _yslx = value; } }
            public string WZSX { get { return _wzsx; } set { _wzsx = value; } }
            /// <summary>
            /// LoadData, the only place items are created here, sets it to "绑扎".
            /// </summary>
            public string GYFS { get { return _gyfs; } set { _gyfs = value; } }
        }

        #endregion

        /// <summary>
        /// Shows the top-level items filed under the selected catalogue or under any catalogue
        /// below it.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

            // False only while cmbFiles_SelectedIndexChanged is rewriting the placeholder.
            if (this._canFind == false) return;
            // Clearing the box runs TextChanged with an empty key, which lists every item. The
            // catalogue filter set below then replaces it.
            this.txtSearch.Text = "";
            // Declared as null first so the lambda can call itself through the variable.
            Action<System.Windows.Forms.TreeNode> genIdsAction = null;
            // A set, so catalogue ids reached twice count once.
            var ids = new HashSet<int>();
            // Collects the selected node and all its descendants. Selecting 5 with children 7 and
            // 9 shows items whose CatalogId is 5, 7 or 9. Names that are not integers are skipped.
            genIdsAction = node =>
            {
                if (node == null) return;
                var id = 0;
                if (int.TryParse(node.Name, out id))
                    ids.Add(id);
                foreach (TreeNode item in node.Nodes)
                {
                    genIdsAction(item);
                }
            };
            // Inside AfterSelect this is the node that was just selected, so the walk starts from
            // it.
            genIdsAction(treeView1.SelectedNode);

            string filter = Convert.ToInt32(e.Node.Name).ToString();
            // Only _dataList is filtered, so sub-materials never show through this path.
            tlZcItems.SetDataSource(_dataList.Where(p =>
            {
                return ids.Contains(p.CatalogId);
            }));
        }

        /// <summary>
        /// A double-click takes the same path as the panel's OnDataAction.
        /// </summary>
        private void tlZcItems_DoubleClick(object sender, EventArgs e)
        {
            this.InvokeDataAction();
        }

        /// <summary>
        /// 页面选中数据之后 触发此方法
        /// </summary>

        private void InvokeDataAction()
        {
            // The focused row is read as a pair: Key is the picked item and Value its
            // sub-materials. Value must not be null, since the loop reads its Count.
            var focusedNodeValue = tlZcItems.GetFocusedRowValue<KeyValuePair<ZcItem, List<ZcItem>>>();
            // The picked item supplies MatID and SL for every sub-material in the loop.
            var p = focusedNodeValue.Key;

            for (int i = 0; i < focusedNodeValue.Value.Count; i++)
            {
                var sonNode = focusedNodeValue.Value[i];
                // This overwrites fields on the sub-material objects: each is re-parented to the
                // picked item's MatID and takes its SL as BZXS.
                sonNode.ParentZjId = p.MatID;
                sonNode.BZXS = p.SL;
                if (this.InvokeDataActionKindEntity != null)
                {
                    // The call comes after both fields are set, so the receiver sees the updated
                    // values.
                    var d = this.InvokeDataActionKindEntity.SetMaterialValueForGet(sonNode, 0, -1, MaterialGetOrPutKind.LianJie);
                }
            }




            // Runs once, after every sub-material has been passed on.
            var data = this.InvokeDataActionKindEntity.SetMaterialValueForGet(0, -1);
        }

        /// <summary>
        /// Size is in points, the Font constructor's default unit. It must be greater than 0, or
        /// the constructor throws.
        /// </summary>
        public void SetFontSize(int size)
        {
            // Keeps the current family, using "微软雅黑" only when no row font is set, and always
            // resets the style to regular.
            tlZcItems.Appearance.Row.Font = new Font((tlZcItems.Appearance.Row.Font != null) ? tlZcItems.Appearance.Row.Font.Name : "微软雅黑", size, FontStyle.Regular);
        }

        /// <summary>
        /// Clearing the box runs TextChanged with an empty key. Focusing the search box therefore
        /// lists every item again and undoes a tree filter.
        /// </summary>
        private void txtSearch_Enter(object sender, EventArgs e)
        {
            // A user who types exactly the placeholder text is treated the same as an empty box.
            if (this.txtSearch.Text == "请输入名称编码查询")
            {
                this.txtSearch.Text = "";
                this.txtSearch.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Writing the placeholder back runs TextChanged, which returns on it. The last filter
        /// stays in place.
        /// </summary>
        private void txtSearch_Leave(object sender, EventArgs e)
        {
            if (this.txtSearch.Text == "")
            {
                this.txtSearch.Text = "请输入名称编码查询";
                this.txtSearch.ForeColor = System.Drawing.Color.Gray;
            }
        }

        /// <summary>
        /// Each keystroke rebinds tlZcItems to a new query over _dataList.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (this._canFind == false) return;

            var key = this.txtSearch.Text;
            // _dataList is null when no folder or no .db file was found.
            if (key == "请输入名称编码查询" || _dataList == null) return;

            // Contains is ordinal and case-sensitive. The search covers all items whatever node is
            // selected, and an empty key matches every item.
            tlZcItems.SetDataSource(_dataList.Where(p => p.MC.Contains(key) || p.BH.Contains(key)).Where(p =>
            {
                return true;
            }));
        }



        #region 子节点递归
        /// <summary>
        /// Walks the catalogue tree and appends sub-materials to _childDataList again, setting
        /// ParentZjId to 0 for items (already in _dataList, so not added) and -1 for sub-materials.
        /// </summary>
        private void LoadChild()
        {
            // The loops below iterate these snapshots because they append to the live lists.
            // Appended items would otherwise be scanned again.
            var copyData = _dataList.ToList();
            var copyChildData = _childDataList.ToList();

            Action<System.Windows.Forms.TreeNodeCollection, int> action = null;
            // Called with a node collection. Each node whose name parses and matches a 台帐 row is
            // processed, and unmatched names are skipped.
            action = (nodes, parentId) =>
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    var node = nodes[i];
                    var nodeId = 0;
                    if (int.TryParse(node.Name, out nodeId))
                    {
                        // When CatalogIDs repeat, the first row in Parent order is used.
                        var item = this._catalogList.Where(x => x.CatalogID == nodeId).FirstOrDefault();
                        //是目录
                        if (item != null)
                        {
                            // Descends only into catalogues whose Idx is 0. The second argument is
                            // never read by the lambda.
                            if (item.Idx == 0)
                                action(node.Nodes, node.Nodes.Count > 0 ? Convert.ToInt32(node.Nodes[0].Name) : 0);

                            // This list holds only ids equal to item.Parent, so matches are rows
                            // filed directly under the parent catalogue.
                            var myAviableIds = this._catalogList.Where(x => x.CatalogID == item.Parent).Select(x => x.CatalogID).ToList();

                            //保存做为父节点的数据
                            for (int k = 0; k < copyData.Count; k++)
                            {
                                var data = copyData[k];
                                if (data.CatalogId == item.Parent)
                                {
                                    // Every top-level item filed under the parent catalogue gets
                                    // 0, whichever child node led here.
                                    data.ParentZjId = 0;
                                    // An object already in _dataList is not added again.
                                    if (!this._dataList.Contains(data))
                                        this._dataList.Add(data);
                                }
                            }

                            //保存拼接的数据
                            for (int k = 0; k < copyChildData.Count; k++)
                            {
                                var data = copyChildData[k];
                                //如果该数据是当前节点的子节点
                                if (myAviableIds.Contains(data.CatalogId))
                                {
                                    // The object is appended again, not copied, so _childDataList
                                    // can hold the same object more than once.
                                    data.ParentZjId = -1;
                                    this._childDataList.Add(data);
                                }
                            }
                        }
                    }
                }
            };
            // The top-level call starts at the roots. A root's Parent 0 normally matches no
            // catalogue, so at that level only the recursion does any work.
            action(treeView1.Nodes, 0);


        }
        #endregion

        /// <summary>
        /// This also clears the search box and the tree selection, because the handler rebuilds
        /// both.
        /// </summary>
        private void 刷新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reads the chosen file again, as choosing it does.
            if (cmbFiles.SelectedItem != null)
            {
                cmbFiles_SelectedIndexChanged(cmbFiles, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads the rows of the first sheet of a workbook the user picks into the chosen file as
        /// bundles of the chosen catalogue. The sheet's first row names the 绑材 column each column
        /// fills (BH, MC, BZXS, DW, GG, DZ, SL, YSLX, WZSX, LB); other columns are not read.
        /// </summary>
        private void excel导入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cmbFiles.SelectedItem == null || treeView1.SelectedNode == null) return;
            string path;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Excel文件|*.xlsx;*.xls";
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                path = dialog.FileName;
            }
            DataSet book = RaldaZa.QD2013.Utils.Excel.ExcelHelper.ReadExcelHeavy(path);
            // An unreadable workbook, or one with no sheet, ends the import without a message.
            if (book == null || book.Tables.Count == 0) return;
            DataTable sheet = book.Tables[0];
            // The selected node's name is its CatalogID. Selecting the root files the rows under
            // the root's id.
            int catalogId = Convert.ToInt32(treeView1.SelectedNode.Name);

            string conn = "Data Source=" + ((LibraryEntry)cmbFiles.SelectedItem).Path + ";Pooling=true;FailIfMissing=false";
            using (SQLiteConnection connection = new SQLiteConnection(conn))
            {
                connection.Open();
                int idx;
                // ifnull gives 0 for an empty table, so the first imported row gets Idx 1. With a
                // current maximum of 40, the new rows get 41, 42, and so on.
                using (SQLiteCommand max = new SQLiteCommand("select ifnull(max(Idx), 0) from 绑材", connection))
                {
                    idx = Convert.ToInt32(max.ExecuteScalar());
                }
                // All rows are committed together. If an insert throws, disposing the uncommitted
                // transaction rolls back the rows already inserted.
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    foreach (DataRow row in sheet.Rows)
                    {
                        string bh = ExcelText(row, "BH");
                        // Rows with a blank BH are skipped before ++idx runs, so they use no Idx.
                        if (bh == "") continue;
                        SQLiteCommand insert = new SQLiteCommand(@"insert into 绑材 (Idx,Parent,ParentZjId,MatID,BH,MC,BZXS,DW,GG,DZ,SL,YSLX,WZSX,RY,QY,ZXS,LB)
values (@Idx,@Parent,0,0,@BH,@MC,@BZXS,@DW,@GG,@DZ,@SL,@YSLX,@WZSX,0,0,0,@LB)", connection, transaction);
                        insert.Parameters.AddWithValue("@Idx", ++idx);
                        insert.Parameters.AddWithValue("@Parent", catalogId);
                        insert.Parameters.AddWithValue("@BH", bh);
                        insert.Parameters.AddWithValue("@MC", ExcelText(row, "MC"));
                        // BZXS and SL fall back to 1, and DZ to 0, when the cell is empty, the
                        // column is missing or the text does not parse.
                        insert.Parameters.AddWithValue("@BZXS", ExcelNumber(row, "BZXS", 1));
                        insert.Parameters.AddWithValue("@DW", ExcelText(row, "DW"));
                        insert.Parameters.AddWithValue("@GG", ExcelText(row, "GG"));
                        insert.Parameters.AddWithValue("@DZ", ExcelNumber(row, "DZ", 0));
                        insert.Parameters.AddWithValue("@SL", ExcelNumber(row, "SL", 1));
                        insert.Parameters.AddWithValue("@YSLX", ExcelText(row, "YSLX"));
                        insert.Parameters.AddWithValue("@WZSX", ExcelText(row, "WZSX"));
                        insert.Parameters.AddWithValue("@LB", ExcelText(row, "LB"));
                        insert.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
            // Reads the file again, as choosing it does.
            cmbFiles_SelectedIndexChanged(cmbFiles, EventArgs.Empty);
        }

        /// <summary>
        /// A missing column gives "". A DBNull cell also gives "", because its ToString is empty.
        /// </summary>
        private static string ExcelText(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? row[column].ToString().Trim() : "";
        }

        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Float: "1.5" gives 1.5, while "1,5"
        /// and "1,000" fail and return empty.
        /// </summary>
        private static double ExcelNumber(DataRow row, string column, double empty)
        {
            double value;
            return double.TryParse(ExcelText(row, column), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : empty;
        }

        private void 补充装材管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 释放程序占用的内存空间
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所必需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmbFiles = new System.Windows.Forms.ComboBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.刷新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excel导入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.补充装材管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlAddKind = new RaldaZa.QD2013.BaseNavigation.InvokeDataActionKindPanle();
            this.tlZcItems = new RaldaZa.UIControl.cxTreeList();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand8 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand9 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand10 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand11 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand16 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand14 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand13 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn15 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand12 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn14 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn16 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand15 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.txtSearch = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlZcItems)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbFiles
            // 
            this.cmbFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbFiles.DisplayMember = "Name";
            this.cmbFiles.DropDownHeight = 130;
            this.cmbFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiles.FormattingEnabled = true;
            this.cmbFiles.IntegralHeight = false;
            this.cmbFiles.ItemHeight = 14;
            this.cmbFiles.Location = new System.Drawing.Point(0, 0);
            this.cmbFiles.Name = "cmbFiles";
            this.cmbFiles.Size = new System.Drawing.Size(211, 22);
            this.cmbFiles.Sorted = true;
            this.cmbFiles.TabIndex = 5;
            this.cmbFiles.ValueMember = "Path";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.txtSearch);
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel1.Controls.Add(this.cmbFiles);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlAddKind);
            this.splitContainer1.Panel2.Controls.Add(this.tlZcItems);
            this.splitContainer1.Size = new System.Drawing.Size(822, 457);
            this.splitContainer1.SplitterDistance = 211;
            this.splitContainer1.TabIndex = 10;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.treeView1.ContextMenuStrip = this.contextMenuStrip1;
            this.treeView1.Location = new System.Drawing.Point(0, 22);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(211, 430);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.刷新ToolStripMenuItem,
            this.excel导入ToolStripMenuItem,
            this.补充装材管理ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 82);
            // 
            // 刷新ToolStripMenuItem
            // 
            this.刷新ToolStripMenuItem.Name = "刷新ToolStripMenuItem";
            this.刷新ToolStripMenuItem.Size = new System.Drawing.Size(160, 26);
            this.刷新ToolStripMenuItem.Text = "刷新";
            this.刷新ToolStripMenuItem.Click += new System.EventHandler(this.刷新ToolStripMenuItem_Click);
            // 
            // excel导入ToolStripMenuItem
            // 
            this.excel导入ToolStripMenuItem.Name = "excel导入ToolStripMenuItem";
            this.excel导入ToolStripMenuItem.Size = new System.Drawing.Size(160, 26);
            this.excel导入ToolStripMenuItem.Text = "excel导入";
            this.excel导入ToolStripMenuItem.Click += new System.EventHandler(this.excel导入ToolStripMenuItem_Click);
            // 
            // 补充装材管理ToolStripMenuItem
            // 
            this.补充装材管理ToolStripMenuItem.Name = "补充装材管理ToolStripMenuItem";
            this.补充装材管理ToolStripMenuItem.Size = new System.Drawing.Size(160, 26);
            this.补充装材管理ToolStripMenuItem.Text = "补充装材管理";
            this.补充装材管理ToolStripMenuItem.Click += new System.EventHandler(this.补充装材管理ToolStripMenuItem_Click);
            // 
            // pnlAddKind
            // 
            this.pnlAddKind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAddKind.InvokeDataActionKindEntity = null;
            this.pnlAddKind.Location = new System.Drawing.Point(0, 411);
            this.pnlAddKind.Name = "pnlAddKind";
            this.pnlAddKind.Size = new System.Drawing.Size(607, 41);
            this.pnlAddKind.TabIndex = 1;
            // 
            // tlZcItems
            // 
            this.tlZcItems.Appearance.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tlZcItems.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand1,
            this.treeListBand8,
            this.treeListBand2,
            this.treeListBand3,
            this.treeListBand4,
            this.treeListBand5,
            this.treeListBand6,
            this.treeListBand7,
            this.treeListBand9,
            this.treeListBand10,
            this.treeListBand11,
            this.treeListBand12,
            this.treeListBand13,
            this.treeListBand14,
            this.treeListBand15,
            this.treeListBand16});
            this.tlZcItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn10,
            this.treeListColumn11,
            this.treeListColumn12,
            this.treeListColumn13,
            this.treeListColumn14,
            this.treeListColumn15,
            this.treeListColumn16});
            this.tlZcItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlZcItems.Location = new System.Drawing.Point(0, 0);
            this.tlZcItems.Name = "tlZcItems";
            this.tlZcItems.OptionsBehavior.ShowWatermarkOnCellEdit = true;
            this.tlZcItems.OptionsView.ShowColumns = false;
            this.tlZcItems.OptionsView.ShowCheckBoxes = false;
            this.tlZcItems.OptionsView.ShowIndicator = false;
            this.tlZcItems.OptionsView.ShowWatermark = true;
            this.tlZcItems.ParentFieldName = "ParentZjId";
            this.tlZcItems.Size = new System.Drawing.Size(607, 452);
            this.tlZcItems.HiRate = false;
            this.tlZcItems.Tag = "资源物资V3";
            this.tlZcItems.DoubleClick += new System.EventHandler(this.tlZcItems_DoubleClick);
            // 
            // treeListBand1
            // 
            this.treeListBand1.Caption = "资料信息";
            this.treeListBand1.Columns.Add(this.treeListColumn2);
            this.treeListBand1.Columns.Add(this.treeListColumn1);
            this.treeListBand1.Name = "treeListBand1";
            this.treeListBand1.VisibleIndex = 0;
            this.treeListBand1.Width = 146;
            // 
            // treeListBand8
            // 
            this.treeListBand8.Caption = "名称";
            this.treeListBand8.Columns.Add(this.treeListColumn8);
            this.treeListBand8.Name = "treeListBand8";
            this.treeListBand8.VisibleIndex = 0;
            this.treeListBand8.Width = 75;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "资料编码";
            this.treeListColumn2.FieldName = "BH";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "资料名称";
            this.treeListColumn1.FieldName = "MC";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            // 
            // treeListBand2
            // 
            this.treeListBand2.Caption = "规格";
            this.treeListBand2.Columns.Add(this.treeListColumn3);
            this.treeListBand2.Name = "treeListBand2";
            this.treeListBand2.VisibleIndex = 1;
            this.treeListBand2.Width = 69;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Caption = "名称";
            this.treeListColumn8.FieldName = "MC";
            this.treeListColumn8.MinWidth = 117;
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.OptionsColumn.AllowEdit = false;
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 0;
            this.treeListColumn8.Width = 117;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "规格型号";
            this.treeListColumn3.FieldName = "GG";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 0;
            // 
            // treeListBand3
            // 
            this.treeListBand3.Caption = "单位";
            this.treeListBand3.Columns.Add(this.treeListColumn4);
            this.treeListBand3.Name = "treeListBand3";
            this.treeListBand3.VisibleIndex = 2;
            this.treeListBand3.Width = 76;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "单位";
            this.treeListColumn4.FieldName = "DW";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 0;
            // 
            // treeListBand4
            // 
            this.treeListBand4.Caption = "单重";
            this.treeListBand4.Columns.Add(this.treeListColumn5);
            this.treeListBand4.Name = "treeListBand4";
            this.treeListBand4.VisibleIndex = 3;
            this.treeListBand4.Width = 73;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.treeListColumn5.Caption = "单重";
            this.treeListColumn5.DisplayFormat.FormatString = "f4";
            this.treeListColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn5.FieldName = "DZ";
            this.treeListColumn5.MinWidth = 100;
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 0;
            this.treeListColumn5.Width = 100;
            // 
            // treeListBand5
            // 
            this.treeListBand5.Caption = "设计量";
            this.treeListBand5.Columns.Add(this.treeListColumn6);
            this.treeListBand5.Name = "treeListBand5";
            this.treeListBand5.VisibleIndex = 4;
            this.treeListBand5.Width = 75;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.treeListColumn6.Caption = "设计量";
            this.treeListColumn6.DisplayFormat.FormatString = "f6";
            this.treeListColumn6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn6.FieldName = "SHL";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 0;
            // 
            // treeListBand6
            // 
            this.treeListBand6.Caption = "定额单价";
            this.treeListBand6.Columns.Add(this.treeListColumn7);
            this.treeListBand6.Name = "treeListBand6";
            this.treeListBand6.VisibleIndex = 5;
            this.treeListBand6.Width = 90;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.treeListColumn7.Caption = "定额单价";
            this.treeListColumn7.DisplayFormat.FormatString = "f6";
            this.treeListColumn7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn7.FieldName = "DJ";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.OptionsColumn.AllowEdit = false;
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 0;
            // 
            // treeListBand7
            // 
            this.treeListBand7.Caption = "物资类别";
            this.treeListBand7.Columns.Add(this.treeListColumn16);
            this.treeListBand7.Name = "treeListBand7";
            this.treeListBand7.VisibleIndex = 6;
            this.treeListBand7.Width = 71;
            // 
            // treeListBand9
            // 
            this.treeListBand9.Caption = "配套比";
            this.treeListBand9.Columns.Add(this.treeListColumn9);
            this.treeListBand9.Name = "treeListBand9";
            this.treeListBand9.VisibleIndex = 7;
            this.treeListBand9.Width = 75;
            // 
            // treeListBand10
            // 
            this.treeListBand10.Caption = "折前单价";
            this.treeListBand10.Columns.Add(this.treeListColumn10);
            this.treeListBand10.Name = "treeListBand10";
            this.treeListBand10.VisibleIndex = 7;
            this.treeListBand10.Width = 90;
            // 
            // treeListBand11
            // 
            this.treeListBand11.Caption = "系数";
            this.treeListBand11.Columns.Add(this.treeListColumn11);
            this.treeListBand11.Name = "treeListBand11";
            this.treeListBand11.VisibleIndex = 7;
            this.treeListBand11.Width = 67;
            // 
            // treeListBand16
            // 
            this.treeListBand16.Caption = "高温类型";
            this.treeListBand16.Columns.Add(this.treeListColumn15);
            this.treeListBand16.Name = "treeListBand16";
            this.treeListBand16.VisibleIndex = 7;
            this.treeListBand16.Width = 81;
            // 
            // treeListColumn9
            // 
            this.treeListColumn9.Caption = "配套比";
            this.treeListColumn9.FieldName = "BZXS";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.OptionsColumn.AllowEdit = false;
            this.treeListColumn9.Visible = true;
            this.treeListColumn9.VisibleIndex = 0;
            // 
            // treeListColumn10
            // 
            this.treeListColumn10.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.treeListColumn10.Caption = "折前单价";
            this.treeListColumn10.DisplayFormat.FormatString = "f6";
            this.treeListColumn10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn10.FieldName = "SL";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.OptionsColumn.AllowEdit = false;
            this.treeListColumn10.Visible = true;
            this.treeListColumn10.VisibleIndex = 0;
            // 
            // treeListBand14
            // 
            this.treeListBand14.Caption = "2类";
            this.treeListBand14.Columns.Add(this.treeListColumn11);
            this.treeListBand14.Name = "treeListBand14";
            this.treeListBand14.VisibleIndex = 1;
            this.treeListBand14.Width = 67;
            // 
            // treeListColumn11
            // 
            this.treeListColumn11.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn11.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.treeListColumn11.Caption = "2类";
            this.treeListColumn11.DisplayFormat.FormatString = "N2";
            this.treeListColumn11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn11.FieldName = "BZXS";
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.OptionsColumn.AllowEdit = false;
            this.treeListColumn11.Visible = true;
            this.treeListColumn11.VisibleIndex = 0;
            // 
            // treeListBand13
            // 
            this.treeListBand13.Caption = "1类";
            this.treeListBand13.Columns.Add(this.treeListColumn15);
            this.treeListBand13.Name = "treeListBand13";
            this.treeListBand13.VisibleIndex = 3;
            this.treeListBand13.Width = 81;
            // 
            // treeListColumn15
            // 
            this.treeListColumn15.Caption = "1类";
            this.treeListColumn15.FieldName = "CY";
            this.treeListColumn15.Name = "treeListColumn15";
            this.treeListColumn15.OptionsColumn.AllowEdit = false;
            this.treeListColumn15.Visible = true;
            this.treeListColumn15.VisibleIndex = 0;
            // 
            // treeListBand12
            // 
            this.treeListBand12.Caption = "材料费";
            this.treeListBand12.Columns.Add(this.treeListColumn12);
            this.treeListBand12.Columns.Add(this.treeListColumn13);
            this.treeListBand12.Columns.Add(this.treeListColumn14);
            this.treeListBand12.Name = "treeListBand12";
            this.treeListBand12.VisibleIndex = 2;
            this.treeListBand12.Width = 207;
            // 
            // treeListColumn12
            // 
            this.treeListColumn12.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn12.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.treeListColumn12.Caption = "人工费";
            this.treeListColumn12.DisplayFormat.FormatString = "f6";
            this.treeListColumn12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn12.FieldName = "RY";
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.OptionsColumn.AllowEdit = false;
            this.treeListColumn12.Visible = true;
            this.treeListColumn12.VisibleIndex = 0;
            // 
            // treeListColumn13
            // 
            this.treeListColumn13.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn13.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.treeListColumn13.Caption = "全额费";
            this.treeListColumn13.DisplayFormat.FormatString = "f6";
            this.treeListColumn13.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn13.FieldName = "QY";
            this.treeListColumn13.Name = "treeListColumn13";
            this.treeListColumn13.OptionsColumn.AllowEdit = false;
            this.treeListColumn13.Visible = true;
            this.treeListColumn13.VisibleIndex = 1;
            // 
            // treeListColumn14
            // 
            this.treeListColumn14.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn14.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.treeListColumn14.Caption = "Excel";
            this.treeListColumn14.DisplayFormat.FormatString = "f6";
            this.treeListColumn14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn14.FieldName = "RY";
            this.treeListColumn14.Name = "treeListColumn14";
            this.treeListColumn14.OptionsColumn.AllowEdit = false;
            this.treeListColumn14.Visible = true;
            this.treeListColumn14.VisibleIndex = 2;
            // 
            // treeListColumn16
            // 
            this.treeListColumn16.Caption = "物资类别";
            this.treeListColumn16.FieldName = "WZLB";
            this.treeListColumn16.Name = "treeListColumn16";
            this.treeListColumn16.OptionsColumn.AllowEdit = false;
            this.treeListColumn16.Visible = true;
            this.treeListColumn16.VisibleIndex = 0;
            // 
            // treeListBand15
            // 
            this.treeListBand15.Caption = "搜索";
            this.treeListBand15.Name = "treeListBand15";
            this.treeListBand15.VisibleIndex = 8;
            this.treeListBand15.Width = 75;
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSearch.Location = new System.Drawing.Point(0, 452);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(211, 23);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            // 
            // DlBcZcMaterialNavigationFrm
            // 
            this.Controls.Add(this.splitContainer1);
            this.Name = "DlBcZcMaterialNavigationFrm";
            this.Size = new System.Drawing.Size(822, 457);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlZcItems)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TreeView treeView1;
        private ComboBox cmbFiles;
        private InvokeDataActionKindPanle pnlAddKind;
        /// <summary>
        /// Columns bind to ZcItem properties by FieldName. ParentFieldName is ParentZjId.
        /// </summary>
        private UIControl.cxTreeList tlZcItems;
        private TextBox txtSearch;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private SplitContainer splitContainer1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 刷新ToolStripMenuItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand16;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand14;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand13;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand15;
        private ToolStripMenuItem 补充装材管理ToolStripMenuItem;
        private ToolStripMenuItem excel导入ToolStripMenuItem;

        /// <summary>
        /// The Excel import entry is offered only when a material file is listed to import into.
        /// </summary>
        private void InitConfigExcel()
        {
            // This runs only once, from Init. A later refresh does not reread the folder, so the
            // setting stays as it was first made.
            this.excel导入ToolStripMenuItem.Enabled = cmbFiles.Items.Count > 0;
        }
    }
}
