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
        public IDocumentWorkspace DocumentWorkspace { get; set; }

        #region 变量
        DataTable dtClass = null;
        readonly List<MaterialClass> materiaClasslList = new List<MaterialClass>();
        JgFileDb jgFileDb = null;
        
        public List<IMaterialData> List = new List<IMaterialData>();
        int _searchCling;
        #endregion

        

        #region 构造及初始化
        public MaterialAllSearchFrm()
        {
            InitializeComponent();

            this.tlMaterial.DoGetNodeValueEvent += DoGetNodeValueEvent;
        }

        public RaldaZa.QD2013.QDCommon.XXJMaterial OldMaterial { get; set; }

        /// <summary>
        /// Fills the row's columns from the class record of the clicked node. OldMaterial and
        /// DocumentWorkspace must be set before this fires. dylb is saved first and written back,
        /// so it survives the reload by bh.
        /// </summary>
        void DoGetNodeValueEvent(object sender, UIControl.GetNodeValueEventArgs e)
        {
            if (e.Node == null)
                return;

            var row = this.tlMaterial.GetDataRow(e.Node);

            var itm = MaterialDbData.GenerateMaterialByGcCl((GcClItem)row);

            string dylb=OldMaterial.dylb;
            OldMaterial = WzXmlHelper.GetMaterial(DocumentWorkspace.Document, itm.bh);
            OldMaterial.dylb = dylb;

            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in this.tlMaterial.Columns)
            {
                // Columns with a null or empty Tag are skipped. Otherwise the Tag must name a
                // public field of the material, whose value goes into that cell.
                if (!string.IsNullOrEmpty(col.Tag + ""))
                {
                    this.tlMaterial.SetValue(e.Node, col, itm.GetType().GetField(col.Tag + "").GetValue(itm));
                }
            }

        }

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

        /// <summary>
        /// Binds glh/glmc pairs of every non-class material row and sets the column field names. A
        /// null glh or glmc becomes "".
        /// </summary>
        public void Init()
        {
            DataTable dt = WzXmlHelper.BllControllerSoap.Service.GetData("select ID, glh, glmc, _level, xxjtype, kcdiy, simpleSearch, fullSearch, propertiesData, objectType from MaterialInfo where xxjType != 'field' and objectType = 'material'");

            var ss = dt.Rows.Cast<DataRow>().ToList().Select(a => new dfh<string, string>(a.Field<string>("glh") ?? "", a.Field<string>("glmc") ?? "")).ToList();
            this.tlMaterial.Items = ss;
            this.treeListColumn1.FieldName = "bh";
            this.treeListColumn2.FieldName = "mc";
            this.treeListColumn3.FieldName = "gg";
            this.treeListColumn4.FieldName = "dw";
            this.treeListColumn5.FieldName = "sl";
            this.treeListColumn6.FieldName = "jldw";
            this.treeListColumn7.FieldName = "dj";
            this.treeListColumn8.FieldName = "jf";
            this.treeListColumn9.FieldName = "ssmxgc";
            // Header and footer both take the current skin's row preview background colour.
            this.tlMaterial.HeaderBackground = DevExpress.Skins.CommonSkins.GetSkin(WzXmlHelper.ToolLookFeel).Colors.GetColor(DevExpress.Skins.CommonColors.RowPreviewPanelBackground);
            this.tlMaterial.FooterBackground = DevExpress.Skins.CommonSkins.GetSkin(WzXmlHelper.ToolLookFeel).Colors.GetColor(DevExpress.Skins.CommonColors.RowPreviewPanelBackground);
        }
        #endregion

        #region 数据获取
        //生成分类
        void ReadUsualMaterialCatalog()
        {
            // Only the first row's Mak is used. No rows or a DBNull Mak both end up as "0".
            var ss = WzXmlHelper.BllControllerSoap.Service.GetData("Select ID,MAX(Convert(glh, unsigned)) AS Mak from MaterialInfo where xxjType = 'material' group by ID ORDER BY ID");
            string max;
            if (ss.Rows.Count > 0)
            {
                max = ss.Rows[0]["Mak"] + "";
            }
            else max = "";

            if (max == "")
            {
                max = "0";
            }

            // This value becomes the Tag of the "常用资源" node built in GengeralClass.
            this.tlMaterial.Tag = max;

            // Category rows are the 'field' rows, and they become the class tree.
            dtClass = WzXmlHelper.BllControllerSoap.Service.GetData("select ID, glh, glmc, _level, xxjtype, kcdiy, simpleSearch, fullSearch, propertiesData, objectType from MaterialInfo where xxjType = 'field' and objectType = 'material'");

            GenerateClassData();
            
        }

        /// <summary>
        /// Adds a "常用资源" root and copies under it the first tagged leaf found depth-first in nds.
        /// </summary>
        void GengeralClass(TreeNodeCollection nds)
        {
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
            // A branch whose leaves all have empty Tags is passed over, and the search goes on
            // with its next sibling.
            var treeBase = getFirstNode(nds);

            var newNode = this.tvMaterialClass.Nodes.Add("常用资源");
            newNode.Tag = this.tlMaterial.Tag;

            Action<TreeNode> add = null;
            add = (nd) => {
                var newNode2 = newNode.Nodes.Add(nd.Text);
                // The copied Tag is stored as a string.
                newNode2.Tag = nd.Tag + "";
                foreach (TreeNode cn in nd.Nodes) {
                    add(cn);
                }
            };

            add(treeBase);
        }

        //绑定类型
        void GenerateClassData()
        {
            // Cleared first so that a reload does not duplicate classes.
            materiaClasslList.Clear();

            List<MaterialClass> mcs = (from c in this.dtClass.AsEnumerable()
                   select new MaterialClass
                   {
                       // The _level column holds the parent ID. ID and _level must be non-null,
                       // since Field<int> throws on DBNull.
                       ID = c.Field<int>("ID"),
                       glmc = c.Field<string>("glmc"),
                       ParentID = c.Field<int>("_level"),
                   })
                   .ToList();

            for (int i = 0; i < mcs.Count; i++ )
            {
                MaterialClass mc = mcs[i];
                // _recordID is the row's position in dtClass order.
                mc._recordID = i;
                materiaClasslList.Add(mc);
            }

            //根节点
            List<MaterialClass> ls = materiaClasslList.Where(a => a.ParentID == 100).ToList();

            TreeNode nd = null;
            foreach (MaterialClass mc in ls)
            {
                // Only roots with these names are shown; all other ParentID 100 roots are left
                // out.
                if (mc.glmc == "机械费" || mc.glmc == "材料费" || mc.glmc == "第一部分 建筑工程" || mc.glmc == "机械费")
                {
                    TreeNode newNode = this.tvMaterialClass.Nodes.Add(mc.glmc);
                    newNode.Tag = mc.ID;
                    GengeralChildNodes(mc, newNode);
                    // The first "机械费" root is where the initial selection starts.
                    if (mc.glmc == "机械费" && nd == null)
                    {
                        nd = newNode;
                    }
                }
            }

            Func<TreeNodeCollection, TreeNode> getFirstNode = null;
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

            // With no "机械费" root, it starts from the first tagged leaf instead. expClick toggles
            // each node along the first-child path, which flips the state set by ExpandAll. It
            // then selects the leaf, which raises BeforeSelect and loads that leaf's materials.
            this.tvMaterialClass.ExpandAll();
            if (nd == null)
            {
                nd = getFirstNode(this.tvMaterialClass.Nodes);
            }
            expClick(nd);
        }

        private void tvMaterialClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        //生成该分类下的资源项目
        void BindMaterial2(string sBHScope)
        {
            // sBHScope is inserted verbatim as an SQL condition, so callers must build it. Without
            // AsOrdered, PLINQ does not keep the query's row order in the list.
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
            // Backslash and quote are escaped for the SQL literal. % and _ in bh still act as LIKE
            // wildcards.
            string safeBh = (bh ?? "").Replace("\\", "\\\\").Replace("'", "''");
            // Prefix match on glh, with shorter codes first.
            var rows = WzXmlHelper.BllControllerSoap.Service
                        .GetData(string.Format(@"Select *,length(glh) as newBH from MaterialInfo where xxjType = 'material' and glh like '{0}%' order by newBH asc", safeBh))
                        .Rows.Cast<DataRow>()
                        .AsParallel()
                        .Select(a => MaterialDbData.GenerateMaterialByGcCl2(a))
                        .AsSequential()
                        .ToList();

            var inData = this.tlMaterial.Items.Cast<IMaterialData>();
            // Rows whose bh is already bound are not added again.
            var noIncata = rows.Where(a => !inData.Any(b => b.bh == a.bh)).ToList();
            foreach (var itm in noIncata)
            {
                this.tlMaterial.Items = new IMaterialData[] { itm }.Concat(inData);
            }
        }
        #endregion

        #region 数据绑定显示
        /// <summary>
        /// Builds a list item from a class record. Path and property fields are null, and sfksl and
        /// isEditKc are false. gg, dw and jldw go on the XXJMaterial in objectClass, not on the
        /// item itself.
        /// </summary>
        public static IMaterialData GenerateMaterialByGcCl(GcClItem item)
        {
            IMaterialData itm = new IMaterialData();
            itm.bh = item.bh;
            itm.mc = item.MC.el;
            
            itm.kc = item.KC.el;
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

            mterial.tag = item.mc;
            mterial.glh = item.glh;
            mterial.tyList = new List<TyItem>();
            mterial.glmc = item.glmc;
            mterial.gg = item.GG.el;
            mterial.dw = item.DW.el;
            mterial.jldw = item.JLDW.el;

            itm.objectClass = mterial;
            itm.isEditKc = false;
            return itm;
        }

        /// <summary>
        /// Every bound item is appended, not only the highlighted ones. List is never cleared here,
        /// so a second OK after reshowing appends again.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.tlMaterial.Items.Count; i++)
            {
                var data = (IMaterialData)this.tlMaterial.Items[i];
                List.Add(data);
            }

            // Hide instead of Close keeps the form and List alive for the caller to read.
            this.Hide();
        }

        private void tlMaterial_DoubleClick(object sender, EventArgs e)
        {
        }

        //取消，不做任何操作，直接关闭窗体
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // List is left unchanged.
            this.Hide();
        }
        #endregion

        #region 查找

        /// <summary>
        /// Only a key-up while the flag is 0 enables the timer; later key-ups just keep it at 1.
        /// The flag must return to 0 before the timer is enabled again.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (this._searchCling == 0)
            {
                timer1.Enabled = true;
            }
            this._searchCling = 1;
        }

        private void SearchCl(string partbh)
        {
            // Same escaping as AddSameBhGcCl. The text may match anywhere in fullSearch, and rows
            // of every xxjType are included.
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
            // Building the class tree also selects its first leaf, which performs the first
            // material load.
            this.ReadUsualMaterialCatalog();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // The Down arrow moves focus from the search box to the list.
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
            // Child classes are the ones whose ParentID equals the node's Tag, so the Tag must
            // convert to an int.
            List<MaterialClass> mcl = materiaClasslList.Where(a => a.ParentID == Convert.ToInt32(e.Node.Tag)).ToList();
            if (mcl.Count == 0)
            {
                BindMaterial2(Convert.ToInt32(e.Node.Tag));
            }
            else
            {
                List<int> list = new List<int>();
                // The clicked class's own ID is always in the list, so the IN clause is never
                // empty.
                list.Add(Convert.ToInt32(e.Node.Tag));

                var dest = materiaClasslList.Where(a => a.ParentID == Convert.ToInt32(e.Node.Tag)).ToList();

                GenerateChildClassGcCl(dest, list);
                string sScoup = "ID in (" + string.Join(",", list) + ")";
                BindMaterial2(sScoup);
            }
        }
    }
}
