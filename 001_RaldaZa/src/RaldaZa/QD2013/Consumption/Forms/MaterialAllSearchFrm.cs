/*
 * A dialog for picking materials. On load it reads the class rows of the MaterialInfo table
 * through the service, builds the class tree on the left and selects a first leaf. Selecting a
 * class lists the materials of that class and of all classes under it in the tree list on the
 * right. Typing in the search box arms a timer whose tick replaces the list with rows whose search
 * text contains the typed text. OK copies every listed item into List and hides the form, so the
 * caller reads List afterwards; Cancel only hides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Consumption.Forms;
using System.Data;
using Newtonsoft.Json;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using System.Data.OleDb;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.Consumption.Forms
{
    public partial class MaterialAllSearchFrm : Form
    {
        public string OperateMethod { get; set; }
        /// <summary>
        /// Its Document is where DoGetNodeValueEvent looks up the material by code.
        /// </summary>
        public IDocumentWorkspace DocumentWorkspace { get; set; }

        #region 变量
        /// <summary>
        /// Class rows (xxjType 'field') loaded on form load; GenerateClassData turns them into
        /// materiaClasslList.
        /// </summary>
        DataTable dtClass = null;
        /// <summary>
        /// Every class from dtClass; searched by ParentID both to build the tree and to find a
        /// selected class's descendants, so it must be filled before any node is selected.
        /// </summary>
        readonly List<MaterialClass> materiaClasslList = new List<MaterialClass>();
        JgFileDb jgFileDb = null;
        
        /// <summary>
        /// Filled by OK with every item in the list. It is not cleared first, so new items are
        /// added to what it already holds.
        /// </summary>
        public List<IMaterialData> List = new List<IMaterialData>();
        /// <summary>
        /// 1 while the search timer is armed, 0 otherwise; KeyUp only starts the timer when it is
        /// 0, and the tick resets it.
        /// </summary>
        int _searchCling;
        #endregion

        

        #region 构造及初始化
        public MaterialAllSearchFrm()
        {
            InitializeComponent();

            this.tlMaterial.DoGetNodeValueEvent += DoGetNodeValueEvent;
        }

        /// <summary>
        /// Must be non-null before DoGetNodeValueEvent runs, since its dylb is read first; that
        /// handler then replaces it with the document's material of the node's code.
        /// </summary>
        public RaldaZa.QD2013.QDCommon.XXJMaterial OldMaterial { get; set; }

        /// <summary>
        /// Fills one node's cells. The node's row, read as a GcClItem, becomes an XXJMaterial, and
        /// each column whose Tag is set gets the value of the public field named by that Tag, read
        /// by reflection.
        /// </summary>
        void DoGetNodeValueEvent(object sender, UIControl.GetNodeValueEventArgs e)
        {
            if (e.Node == null)
                return;

            var row = this.tlMaterial.GetDataRow(e.Node);

            var itm = GenerateMaterialByGcCl((GcClItem)row);

            // dylb is kept across the reload so the material fetched by code carries the same
            // value as the one it replaces.
            string dylb=OldMaterial.dylb;
            OldMaterial = WzXmlHelper.GetMaterial(DocumentWorkspace.Document, itm.BH);
            OldMaterial.dylb = dylb;

            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in this.tlMaterial.Columns)
            {
                if (!string.IsNullOrEmpty(col.Tag + ""))
                {
                    // GetField looks up a public field on the runtime type, XXJMaterial; a Tag
                    // that names no such field makes GetField return null and the GetValue call
                    // throw.
                    this.tlMaterial.SetValue(e.Node, col, itm.GetType().GetField(col.Tag + "").GetValue(itm));
                }
            }

        }

        /// <summary>
        /// Sets only the column field names that Init also sets, without loading items or colours.
        /// </summary>
        void UnInit()
        {
            this.treeListColumn1.FieldName = "bh";
            this.treeListColumn2.FieldName = "mc";
            this.treeListColumn3.FieldName = "gg";
            this.treeListColumn4.FieldName = "dw";
            this.treeListColumn5.FieldName = "sl";
            this.treeListColumn6.FieldName = "jldw";
            this.treeListColumn7.FieldName = "dj";
            this.treeListColumn8.FieldName = "jf";
            this.treeListColumn9.FieldName = "ssmxgc";
        }

        public void Init()
        {
            // Every non-class material row, listed as code/name pairs; these stay as Items until a
            // class is selected or a search runs.
            DataTable dt = WzXmlHelper.BllControllerSoap.Service.GetData("select ID, glh, glmc, _level, xxjtype, kcdiy, simpleSearch, fullSearch, propertiesData, objectType from MaterialInfo where xxjType != 'field' and objectType = 'material'");

            var ss = dt.Rows.Cast<DataRow>().ToList().Select(a => new ValuePair<string, string>(a.Field<string>("glh") ?? "", a.Field<string>("glmc") ?? "")).ToList();
            this.tlMaterial.Items = ss;
            // The lower-case names replace the upper-case FieldName values set in
            // InitializeComponent.
            this.treeListColumn1.FieldName = "bh";
            this.treeListColumn2.FieldName = "mc";
            this.treeListColumn3.FieldName = "gg";
            this.treeListColumn4.FieldName = "dw";
            this.treeListColumn5.FieldName = "sl";
            this.treeListColumn6.FieldName = "jldw";
            this.treeListColumn7.FieldName = "dj";
            this.treeListColumn8.FieldName = "jf";
            this.treeListColumn9.FieldName = "ssmxgc";
            // Header and footer take the row preview background colour of the skin named by
            // ToolLookFeel.
            this.tlMaterial.HeaderBackground = DevExpress.Skins.CommonSkins.GetSkin(WzXmlHelper.ToolLookFeel).Colors.GetColor(DevExpress.Skins.CommonColors.RowPreviewPanelBackground);
            this.tlMaterial.FooterBackground = DevExpress.Skins.CommonSkins.GetSkin(WzXmlHelper.ToolLookFeel).Colors.GetColor(DevExpress.Skins.CommonColors.RowPreviewPanelBackground);
        }
        #endregion

        #region 数据获取
        //生成分类
        void ReadUsualMaterialCatalog()
        {
            // Grouping by ID and ordering by ID puts the lowest ID first, so Rows[0] holds the
            // largest numeric glh of that one class, not of all materials. With classes 3 and 7
            // whose largest codes are 12 and 40, max becomes "12".
            var ss = WzXmlHelper.BllControllerSoap.Service.GetData("Select ID,MAX(Convert(glh, unsigned)) AS Mak from MaterialInfo where xxjType = 'material' group by ID ORDER BY ID");
            string max;
            if (ss.Rows.Count > 0)
            {
                max = ss.Rows[0]["Mak"] + "";
            }
            else max = "";

            // An empty result and a null Mak both end as "0", so the Tag is never empty.
            if (max == "")
            {
                max = "0";
            }

            this.tlMaterial.Tag = max;

            // The class rows must be loaded before GenerateClassData, which reads dtClass.
            dtClass = WzXmlHelper.BllControllerSoap.Service.GetData("select ID, glh, glmc, _level, xxjtype, kcdiy, simpleSearch, fullSearch, propertiesData, objectType from MaterialInfo where xxjType = 'field' and objectType = 'material'");

            GenerateClassData();
            
        }

        /// <summary>
        /// Adds a top-level node tagged with tlMaterial.Tag and, under it, a copy of the first leaf
        /// found in nds that has a non-empty Tag; when there is no such leaf the new node stays
        /// empty.
        /// </summary>
        void GengeralClass(TreeNodeCollection nds)
        {
            // Depth first: a node with children is searched inside; a childless node is returned
            // when its Tag is non-empty.
            TreeNode getFirstNode(TreeNodeCollection nodes)
            {
                foreach (TreeNode nd in nodes)
                {
                    if (nd.Nodes.Count > 0)
                    {
                        var found = getFirstNode(nd.Nodes);
                        if (found != null)
                        {
                            //暂只针对第一个y
                            return found;
                        }
                    }
                    else if (!string.IsNullOrEmpty(nd.Tag + ""))
                    {
                        return nd;
                    }
                }
                return null;
            }
            var treeBase = getFirstNode(nds);

            var newNode = this.tvMaterialClass.Nodes.Add("常用资源");
            newNode.Tag = this.tlMaterial.Tag;

            // Copies a node and its subtree under newNode, turning tags into strings; since
            // treeBase is always a leaf, exactly one node is added.
            Action<TreeNode> add = null;
            add = (nd) => {
                var newNode2 = newNode.Nodes.Add(nd.Text);
                newNode2.Tag = nd.Tag + "";
                foreach (TreeNode cn in nd.Nodes) {
                    add(cn);
                }
            };

            if (treeBase != null)
            {
                add(treeBase);
            }
        }

        //绑定类型
        void GenerateClassData()
        {
            // Clearing first keeps a second call from doubling the classes.
            materiaClasslList.Clear();

            List<MaterialClass> mcs = (from c in this.dtClass.AsEnumerable()
                   select new MaterialClass
                   {
                       // ParentID comes from the _level column; root classes are those with 100
                       // there.
                       ID = c.Field<int>("ID"),
                       Name = c.Field<string>("glmc"),
                       ParentID = c.Field<int>("_level"),
                   })
                   .ToList();

            for (int i = 0; i < mcs.Count; i++ )
            {
                MaterialClass mc = mcs[i];
                // _recordID is the row's position in dtClass, starting at 0.
                mc._recordID = i;
                materiaClasslList.Add(mc);
            }

            //根节点
            List<MaterialClass> ls = materiaClasslList.Where(a => a.ParentID == 100).ToList();

            TreeNode nd = null;
            foreach (MaterialClass mc in ls)
            {
                // Only roots with one of these names get a node, each with its full subtree from
                // GengeralChildNodes. nd keeps the first root with the first name, which is the
                // starting point for the selection below.
                if (mc.Name == "机械费" || mc.Name == "材料费" || mc.Name == "第一部分 建筑工程" || mc.Name == "机械费")
                {
                    TreeNode newNode = this.tvMaterialClass.Nodes.Add(mc.Name);
                    newNode.Tag = mc.ID;
                    GengeralChildNodes(mc, newNode);
                    if (mc.Name == "机械费" && nd == null)
                    {
                        nd = newNode;
                    }
                }
            }

            Func<TreeNodeCollection, TreeNode> getFirstNode = null;
            // Same search as in GengeralClass: the first childless node with a non-empty Tag,
            // depth first.
            getFirstNode = (nodes) =>
            {
                foreach (TreeNode nda in nodes)
                {
                    if (nda.Nodes.Count > 0)
                    {
                        var nds = getFirstNode(nda.Nodes);
                        if (nds != null)
                        {
                            //暂只针对第一个y
                            return nds;
                        }
                    }
                    else if (!string.IsNullOrEmpty(nda.Tag + ""))
                    {
                        return nda;
                    }
                }
                return null;
            };

            Action<TreeNode> expClick = null;
            // Follows first children down to a leaf, toggling each node passed, and selects the
            // leaf.
            expClick = (a) =>
            {
                if (a.Nodes.Count > 0)
                {
                    a.Toggle();
                    expClick(a.Nodes[0]);
                }
                else
                {
                    tvMaterialClass.SelectedNode = a;
                }
            };

            // With no "机械费" root, it starts from the first tagged leaf instead, and with no
            // class node at all nothing is selected. expClick toggles
            // each node along the first-child path, which flips the state set by ExpandAll. It
            // then selects the leaf, which raises BeforeSelect and loads that leaf's materials.
            this.tvMaterialClass.ExpandAll();
            if (nd == null)
            {
                nd = getFirstNode(this.tvMaterialClass.Nodes);
            }
            if (nd != null)
            {
                expClick(nd);
            }
        }

        private void tvMaterialClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        //生成该分类下的资源项目
        void BindMaterial2(string sBHScope)
        {
            // sBHScope goes into the WHERE clause as it stands, either "ID = n" or "ID in (...)";
            // material rows carry the ID of their class. The parallel map is not ordered, so the
            // list order can differ from the query's.
            List<IMaterialData> glcl = WzXmlHelper.BllControllerSoap.Service
                                       .GetData(string.Format(@"Select ID, glh, glmc, _level, kcdiy, propertiesData, objectType, xxjType, simpleSearch, fullSearch from MaterialInfo where xxjType = 'material' AND {0}", sBHScope))
                                       .Rows.Cast<DataRow>()
                                       .AsParallel()
                                       .Select(a => MaterialDbData.GenerateMaterialByGcCl2(a))
                                       .AsSequential()
                                       .ToList();

            this.tlMaterial.Items = glcl;
        }

        //把按bh循环添加到相同节点上
        void AddSameBhGcCl(string bh, TreeListNode baseNode = null)
        {
            // Backslashes and quotes are doubled so bh stays inside the quoted LIKE pattern, which
            // matches every material code starting with bh.
            string safeBh = (bh ?? "").Replace("\\", "\\\\").Replace("'", "''");
            var rows = WzXmlHelper.BllControllerSoap.Service
                        .GetData(string.Format(@"Select *,length(glh) as newBH from MaterialInfo where xxjType = 'material' and glh like '{0}%' order by newBH asc", safeBh))
                        .Rows.Cast<DataRow>()
                        .AsParallel()
                        .Select(a => MaterialDbData.GenerateMaterialByGcCl2(a))
                        .AsSequential()
                        .ToList();

            var inData = this.tlMaterial.Items.Cast<IMaterialData>();
            // Only rows whose BH is not already in the list are taken.
            var noIncata = rows.Where(a => !inData.Any(b => b.BH == a.BH)).ToList();
            foreach (var itm in noIncata)
            {
                this.tlMaterial.Items = new IMaterialData[] { itm }.Concat(inData).ToList();
            }
        }
        #endregion

        #region 数据绑定显示
        /// <summary>
        /// Code, name, kc and the z/gl fields are copied, the path and ownership fields are nulled
        /// and the flags set to fixed values. The item's glh, glmc, GG, DW and JLDW go into a
        /// second XXJMaterial stored as objectClass, with the name in its tag.
        /// </summary>
        public static IMaterialData GenerateMaterialByGcCl(GcClItem item)
        {
            XXJMaterial itm = new XXJMaterial();
            itm.BH = item.BH;
            itm.MC = item.MC;
            
            itm.kc = item.KC;
            itm.jgListName = null;
            itm.zczfPath = null;
            itm.sggfPath = null;
            itm.gljgPath = null;
            itm.gldjPath = null;
            itm.jsgzPath = null;
            itm.gcslPath = null;
            itm.belongXmProp = null;
            itm.belongGcProp = null;
            itm.belongDxProp = null;
            itm.belongFbProp = null;
            itm.belongZJProp = null;
            itm.zlh = item.ZLH;
            itm.zmc = item.ZMC;
            itm.gcCLglZclbs = item.glzcid;
            itm.gcCLglZClbs_Type = item.xxjType;
            itm.sflbsms = null;
            itm.sgjx = null;
            itm.CLLGCCLList = null;
            itm.simpleSearch = null;
            itm.fullSearch = null;
            itm.sfksl = false;
            itm.kgbj = "对";

            XXJMaterial mterial = new XXJMaterial();

            mterial.tag = item.MC;
            mterial.glh = item.glh;
            mterial.tyList = new List<TyItem>();
            mterial.glmc = item.glmc;
            mterial.GG = item.GG;
            mterial.DW = item.DW;
            mterial.jldw = item.JLDW;

            itm.objectClass = mterial;
            itm.isEditKc = false;
            return itm;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Every listed item is taken, not only selected ones, and each must be an
            // IMaterialData, as BindMaterial2 and SearchCl put there; the ValuePair items Init
            // sets would fail this cast.
            for (int i = 0; i < this.tlMaterial.Items.Count; i++)
            {
                var data = (IMaterialData)this.tlMaterial.Items[i];
                List.Add(data);
            }

            // Hide, not Close, keeps the form and List alive for the caller to read.
            this.Hide();
        }

        private void tlMaterial_DoubleClick(object sender, EventArgs e)
        {
        }

        //取消，不做任何操作，直接关闭窗体
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
        #endregion

        #region 查找

        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Keys pressed while the timer runs do not restart it, so the search runs 500 ms after
            // the first key since the last tick, not after the last key.
            if (this._searchCling == 0)
            {
                timer1.Enabled = true;
            }
            this._searchCling = 1;
        }

        private void SearchCl(string partbh)
        {
            // Same escaping as AddSameBhGcCl; the pattern matches the text anywhere in fullSearch.
            // No xxjType condition is applied, so class rows can match as well as materials.
            string safePartbh = (partbh ?? "").Replace("\\", "\\\\").Replace("'", "''");
            this.tlMaterial.Items = WzXmlHelper.BllControllerSoap.Service
                                                .GetData(string.Format(@"Select ID, glh, glmc, _level, kcdiy, propertiesData, objectType, xxjType, simpleSearch, fullSearch 
                                                                         from MaterialInfo 
                                                                         where fullSearch like '%{0}%'", safePartbh))
                                                .Rows.Cast<DataRow>()
                                                .AsParallel()
                                                .Select(a => MaterialDbData.GenerateMaterialByGcCl2(a))
                                                .AsSequential()
                                                .ToList();
        }

        System.ComponentModel.IContainer components;
        Panel panel3;
        private Panel panel8;
        private Button btnCancel;
        private Button btnOK;
        private Panel panel4;
        private Panel panel6;
        private UIControl.cxTreeList tlMaterial;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private Splitter splitter1;
        private Panel panel5;
        private TreeView tvMaterialClass;
        private Panel panel7;
        private TextBox txtSearch;
        private Panel pnlVisible;
        private Timer timer1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        #endregion

        private void MaterialAllSearchFrm_Load(object sender, EventArgs e)
        {
            // Building the class tree selects its first leaf, which raises BeforeSelect and fills
            // the first list.
            this.ReadUsualMaterialCatalog();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // The down arrow moves focus from the search box to the list.
            if (e.KeyCode == Keys.Down)
            {
                this.tlMaterial.Select();
            }
        }

        private void tvMaterialClass_Leave(object sender, EventArgs e)
        {
        }

        private void tvMaterialClass_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // A class with no child classes lists only its own materials; one with children lists
            // those of itself and of every class under it. Tag may be an int or, on the node
            // GengeralClass adds, a numeric string; Convert.ToInt32 takes both.
            List<MaterialClass> mcl = materiaClasslList.Where(a => a.ParentID == Convert.ToInt32(e.Node.Tag)).ToList();
            if (mcl.Count == 0)
            {
                BindMaterial2(Convert.ToInt32(e.Node.Tag));
            }
            else
            {
                List<int> list = new List<int>();
                list.Add(Convert.ToInt32(e.Node.Tag));

                var dest = materiaClasslList.Where(a => a.ParentID == Convert.ToInt32(e.Node.Tag)).ToList();

                GenerateChildClassGcCl(dest, list);
                // For class 5 whose children are 8 and 9, with 12 under 9, list becomes 5, 8, 9,
                // 12 and the scope "ID in (5,8,9,12)".
                string sScoup = "ID in (" + string.Join(",", list) + ")";
                BindMaterial2(sScoup);
            }
        }

        /// <summary>
        /// The child classes of the class under its node, each with its own children.
        /// </summary>
        void GengeralChildNodes(MaterialClass parent, TreeNode parentNode)
        {
            // A class listed as its own parent is skipped, which keeps that case from recursing
            // forever.
            foreach (MaterialClass mc in materiaClasslList.Where(a => a.ParentID == parent.ID && a.ID != parent.ID))
            {
                TreeNode node = parentNode.Nodes.Add(mc.Name);
                node.Tag = mc.ID;
                GengeralChildNodes(mc, node);
            }
        }

        /// <summary>
        /// The ids of the classes given and of all classes under them.
        /// </summary>
        void GenerateChildClassGcCl(List<MaterialClass> classes, List<int> ids)
        {
            foreach (MaterialClass mc in classes)
            {
                // Ids already gathered are skipped, so a class reached twice, or a class that is
                // its own parent, is added once and not walked again.
                if (ids.Contains(mc.ID))
                    continue;
                ids.Add(mc.ID);
                GenerateChildClassGcCl(materiaClasslList.Where(a => a.ParentID == mc.ID).ToList(), ids);
            }
        }

        /// <summary>
        /// The materials of one class (a class without child classes).
        /// </summary>
        void BindMaterial2(int classId)
        {
            BindMaterial2("ID = " + classId);
        }

        /// <summary>
        /// Typing in the search box waits for the timer: on its tick the materials whose search text holds what was
        /// typed are listed (all classes' when the box is empty) and the next key starts the timer again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disarmed before searching so the next key arms it again.
            timer1.Enabled = false;
            this._searchCling = 0;
            SearchCl(txtSearch.Text);
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the timer, so disposing it also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Docked controls are laid out in reverse order of adding: the
        /// OK/Cancel strip at the bottom and the hidden top panel come first, then the class panel
        /// on the left with its splitter, and the material list fills what is left. Inside the
        /// class panel the search box docks at the top before the tree fills the rest. The SL,
        /// JLDW, JF and SSMXGC columns are added but not visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.tlMaterial = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tvMaterialClass = new System.Windows.Forms.TreeView();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.pnlVisible = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel3.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3: the buttons at the bottom
            // 
            this.panel3.Controls.Add(this.panel8);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(784, 40);
            this.panel8.Controls.Add(this.btnOK);
            this.panel8.Controls.Add(this.btnCancel);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(180, 40);
            this.btnOK.Location = new System.Drawing.Point(10, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(95, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel4: the materials of the class chosen
            // 
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.panel6.Controls.Add(this.tlMaterial);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Name = "panel6";
            this.tlMaterial.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn11});
            this.tlMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlMaterial.Name = "tlMaterial";
            this.tlMaterial.DoubleClick += new System.EventHandler(this.tlMaterial_DoubleClick);
            this.treeListColumn1.Caption = "编号";
            this.treeListColumn1.FieldName = "BH";
            this.treeListColumn1.Visible = true;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = "MC";
            this.treeListColumn2.Visible = true;
            this.treeListColumn3.Caption = "规格";
            this.treeListColumn3.FieldName = "GG";
            this.treeListColumn3.Visible = true;
            this.treeListColumn4.Caption = "单位";
            this.treeListColumn4.FieldName = "DW";
            this.treeListColumn4.Visible = true;
            this.treeListColumn5.Caption = "数量";
            this.treeListColumn5.FieldName = "SL";
            this.treeListColumn6.Caption = "计量单位";
            this.treeListColumn6.FieldName = "JLDW";
            this.treeListColumn7.Caption = "单价";
            this.treeListColumn7.FieldName = "DJ";
            this.treeListColumn7.Visible = true;
            this.treeListColumn8.Caption = "甲供";
            this.treeListColumn8.FieldName = "JF";
            this.treeListColumn9.Caption = "所属明细工程";
            this.treeListColumn9.FieldName = "SSMXGC";
            this.treeListColumn11.Caption = "类别";
            this.treeListColumn11.FieldName = "LB";
            this.treeListColumn11.Visible = true;
            // 
            // splitter1, panel5: the material classes and the search box
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitter1.Name = "splitter1";
            this.panel5.Controls.Add(this.tvMaterialClass);
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(200, 400);
            this.tvMaterialClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMaterialClass.HideSelection = false;
            this.tvMaterialClass.Name = "tvMaterialClass";
            this.tvMaterialClass.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvMaterialClass_BeforeSelect);
            this.tvMaterialClass.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMaterialClass_AfterSelect);
            this.tvMaterialClass.Leave += new System.EventHandler(this.tvMaterialClass_Leave);
            this.panel7.Controls.Add(this.txtSearch);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(200, 24);
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            this.pnlVisible.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVisible.Name = "pnlVisible";
            this.pnlVisible.Size = new System.Drawing.Size(784, 0);
            this.pnlVisible.Visible = false;
            // 
            // timer1: the search runs when typing pauses
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MaterialAllSearchFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 480);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.pnlVisible);
            this.Controls.Add(this.panel3);
            this.Name = "MaterialAllSearchFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "查找材料";
            this.Load += new System.EventHandler(this.MaterialAllSearchFrm_Load);
            this.panel3.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
