using RaldaZa.Framework;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    public partial class 复制定额于相同清单窗体 : Form
    {
        private IDocumentWorkspace _workspace;
        private IAppWorkspace _ActionModel = Global.AppWorkspace;
        private List<IMemento> _mementoes;
        private bool _Change;
        private Dictionary<int, List<XmItem>> _defaultItems;//扩展表格的默认XmItem
        private float beginColumnX;
        public ImageList imgList1;

        private bool textBox_BhHasText;
        private bool textBox_McHasText;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox3;
        private SplitContainer splitContainer4;
        private CheckBox chkBh;
        private CheckBox chkMc;
        private CheckBox chkXmtz;
        private CheckBox chkDw;
        private CheckBox chkGcl;
        private ComboBox comboBox_Bh;
        private TextBox textBox_Bh;
        private ComboBox comboBox_Mc;
        private TextBox textBox_Mc;
        private GroupBox groupBox5;
        private CheckBox chkCs;
        private CheckBox chkFbfx;
        private Button btnFilter;
        private GroupBox groupBox6;
        private RadioButton rbtnAdd;
        private RadioButton rbtnUpdate;
        private RadioButton rbtnReplace;
        private GroupBox groupBox7;
        private CheckBox checkBox1;
        private GroupBox groupBox8;
        private RadioButton rbtnYes;
        private RadioButton rbtnNo;
        private Button btnGnxj;
        private Button btnUse;
        public cxTreeList tlXmList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private Button btnExtConfig;
        private GroupBox groupBox9;
        private Panel panel1;
        private SplitContainer splitContainer_All;
        private Panel panel2;
        private GroupBox groupBox2;
        public RaldaZa.Framework.UIBase.cxTreeView tvCatalogs2;
        private GroupBox groupBox1;
        private Panel panel7;
        public RaldaZa.Framework.UIBase.cxTreeView tvCatalogs1;
        private Panel panel6;
        private Button btnSelect;
        private RadioButton rbtHisData;
        private RadioButton rbtnSelectCatalog;
        private RadioButton rbtnSelectQd;
        
        public 复制定额于相同清单窗体()
        {
            InitializeComponent();
        }

        
        private void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
        } 
        private void CheckChildNodeByParentNode(TreeListNode nodes)
        {
            
        }
        private void CheckParentNodeByChildNode(TreeListNode node)
        {
            
        }
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
         
        }
        
        //当前编辑的Document
        public IDocumentWorkspace Workspace
        {
            get { return _workspace; }
            set { _workspace = value; }
        }

        private Document Document
        {
            // This is null when the active editor is not a Document. Callers above then fail on
            // their first member access.
            get { return _ActionModel.ActiveDocumentWorkspace.Document as Document; }
            
        }

        private Dictionary<int, List<XmItem>> DefaultItems
        {
            get { return _defaultItems; }
        }

        
        public void Init(string action="复制定额")
        {
        }

        //生成定额树形列表的hash值
        private int GenQdHashCode(XmItem xmItem, bool IsAddDefault)
        {
            return 1;
        }

        private string MatchComboBox(string Str, string matchStr, string matchRule)
        {
            return "tem";
        }

        private bool MatchDeOfQd(XmItem xmItem1, XmItem xmItem2)
        {
            return false;
        }
        //将list加入dirItems中
        private void AddDefaultItem(Dictionary<int, List<XmItem>> dirItems, List<XmItem> list)
        {
        }

        //根据相关设定，返回新的默认项，并修改_defItems
        private Dictionary<int, List<XmItem>> ChangeDefalutItems()
        {
            
            return null;
        }
        
        //查询可粘贴的selectitems
        private List<XmItem> GetSelectItems()
        {
            return null;
        }

        //取选中复选框的分项工程
        private List<Fxgc> GetSelectFxgcs(System.Windows.Forms.TreeView tvCatalog)
        {
            Document document = Document as Document;
            List<Fxgc> list=new List<Fxgc>();
            
            // Traversal starts at the root's children, so the root node itself is never tested.
            // Nodes[0] must exist or this throws.
            tvCatalog.Nodes[0].Nodes.PostorderTraversal(delegate(TreeNodeCollection nodes)
                                                            {
                                                                foreach (System.Windows.Forms.TreeNode node in nodes)
                                                                {
                                                                    if (node.Checked == false)
                                                                        continue;
                                                                    // Tag must hold a GcCatalog here; the cast does not
                                                                    // accept the CatalogPlus wrapper that BandCatalog
                                                                    // stores, unlike RefushNodeImg.
                                                                    foreach (var fxgc in document.GetFxGcsByCatalogId(((GcCatalog)node.Tag).ObjectId))
                                                                    {
                                                                        // The same section can be returned by more than one
                                                                        // checked catalog, for example a parent and its
                                                                        // checked child. Only the first copy is kept,
                                                                        // matched by ObjectId.
                                                                        if (list.Exists(a => a.ObjectId == fxgc.ObjectId))
                                                                            continue;
                                                                        // Sections whose item collection for their GcType
                                                                        // cannot be saved are left out, so nothing is pasted
                                                                        // into them.
                                                                        if (document.CanSave(document.XmItems[(int)fxgc.GcType]) == false)
                                                                            continue;
                                                                        if (fxgc.IsLvOfGc == true)
                                                                            continue;
                                                                        if (fxgc.IsOfZe == true)
                                                                            continue;
                                                                        // Together with the two checks above, this keeps
                                                                        // only leaf sections: sections with children,
                                                                        // IsLvOfGc sections and IsOfZe sections are never
                                                                        // returned.
                                                                        if (fxgc.HasChild == true)
                                                                            continue;
                                                                        list.Add(fxgc);

                                                                    }
                                                                }
                                                            }
                );
           
            // Order follows the post-order walk. The result is empty when nothing is checked or
            // every candidate was filtered out.
            return list;
        }
        //取选中复选框的目录
        private List<GcCatalog> GetSelectGcCatalogs(System.Windows.Forms.TreeView tvCatalog)
        {
            Document document = Document as Document;
            List<GcCatalog> list = new List<GcCatalog>();

            tvCatalog.Nodes[0].Nodes.PostorderTraversal(delegate(TreeNodeCollection nodes)
            {
                foreach (System.Windows.Forms.TreeNode node in nodes)
                {
                    if (node.Checked == false)
                        continue;
                    // Duplicates are matched by ObjectId, not by reference, so two nodes for one
                    // catalog give one entry.
                    if (list.Exists(a => a.ObjectId == ((GcCatalog)node.Tag).ObjectId))
                        continue;
                    // ObjectId is read through .Value, so a catalog without an id throws here
                    // instead of being skipped.
                    if (document.CanSave(((GcCatalog)node.Tag).ObjectId.Value) == false)
                        continue;
                    list.Add((GcCatalog)node.Tag);
                }
            }
         );

            return list;
        }

        
        //刷新节点节点图标
        private void RefushNodeImg(System.Windows.Forms.TreeNode node)
        {
            // Accepts both tag shapes: the CatalogPlus wrapper set by BandCatalog and a bare
            // GcCatalog.
            GcCatalog catalog = node.Tag is CatalogPlus ? ((CatalogPlus)node.Tag).GcCatalog : ((GcCatalog)node.Tag);
            // Icon indices must match the order of imgList1: 0 for unchanged, 1 for modified, 2
            // for deleted. Delete is tested first, so a deleted catalog shows the deleted icon
            // even if it was also modified.
            if (catalog.State == SourceState.Delete)
            {
                // SelectedImageIndex is set as well, so the icon stays the same when the node is
                // selected.
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
            }
            else if (catalog.State == SourceState.Modified)
            {
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
            }
            else
            {
                node.ImageIndex = 0;
                node.SelectedImageIndex = 0;
            }
        }
        
        //从目录节点和树节点集合中动态生成一个treeView
        private void ReBuildCatalog(System.Windows.Forms.TreeNode node, GcCatalog catalog, System.Windows.Forms.TreeView treeView)
        {
        }

        /// <summary>  
        /// 绑定数据到TreeView控件  
        /// </summary>  
        private void BandCatalog(System.Windows.Forms.TreeView treeView, Document document)
        {

         

            // The image list is set before any node exists, so the indices that RefushNodeImg
            // assigns resolve at once.
            treeView.ImageList = imgList1;
            //取出文档用的分项目录集合
            GcCatalog[] catalogCollection = document.GetCatalog();
            // Catalogs the template provides by default are collected here; they are the ones
            // marked not checkable below.
            List<GcCatalog> defaultCatalogs = SysCache.DocumentTemplate.GetTemplate(document.Container, document).GetDefaultCatalogs().ToList();
            //生成树形目录
            TreeManager.GenCatalogTreeNode(catalogCollection,delegate(TreeNodeCollection list)
                                                                 {
                                                                     foreach(System.Windows.Forms.TreeNode node in list)
                                                                     {
                                                                         // Each node's GcCatalog tag is replaced by a
                                                                         // wrapper. From here on, code that reads Tag must
                                                                         // unwrap CatalogPlus.
                                                                         CatalogPlus tag=new CatalogPlus();
                                                                         tag.GcCatalog=(GcCatalog) node.Tag;
                                                                         tag.CanCheck = true;
                                                                         //有集合则证明不可选(条件为为自身目录，不可选)
                                                                         if(defaultCatalogs.FirstOrDefault(x=>x.ObjectId==tag.GcCatalog.ObjectId)!=null)
                                                                         {
                                                                             tag.CanCheck=false;
                                                                         }
                                                                         node.Tag = tag;
                                                                         RefushNodeImg(node); 
                                                                    }
                                                                 }
                );

            // This needs at least one catalog and an existing root node. Only the Items of the
            // first catalog are attached under that root.
            treeView.Nodes[0].Nodes.AddRange(catalogCollection[0].Items);
             
            treeView.Nodes[0].ExpandAll();

            
        }
        //相关设定筛选
        private void btnFilter_Click(object sender, EventArgs e)
        {

        }

      
        private void RefreshData()
        {
        }

        private void tvCatalogs1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Order matters: children follow the node first, then the parent state is worked out
            // from them, and only after that is the other tree synced.
            CheckAllChildNodes(e.Node, e.Node.Checked);
            CheckParentNode(e.Node);
            if (rbtnSelectCatalog.Checked == true)
            {
                UpdateCatalogs2Check();
            }
        }

        private void UpdateCatalogs2Check()
        {
        }
        private void tvCatalogs2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            CheckAllChildNodes(e.Node, e.Node.Checked);
            CheckParentNode(e.Node);
            // Checking a node in this tree always ends in select-bill mode. Tree 1 is synced
            // directly only when that mode was already active; otherwise the radio button is
            // switched instead.
            if (rbtnSelectQd.Checked == true)
            {
                UpdateCatalogs1Check();
            }
            else
            {
                rbtnSelectQd.Checked = true;
            }
        }

        //选中条子节点及背景色
        public void CheckAllChildNodes(System.Windows.Forms.TreeNode treeNode, bool nodeChecked)
        {

        }

        //选中父节点
        public void CheckParentNode(System.Windows.Forms.TreeNode treeNode)
        {
        }


        private void tvCatalogs2_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
        }

        private void tlXmList_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            
        }


        private string GetCatalogPath(Fxgc fxgc)
        {
            return "";
        }
        //执行修改
        private void btnUse_Click(object sender, EventArgs e)
        {
        }

        //执行粘贴
        private void OperateXmItem(XmItem xmItem)
        {
        }

        private List<XmItem> GetCheckQdNodes()
        {
            return null;
        }

        private void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void btnGnxj_Click(object sender, EventArgs e)
        {
            
        }

        

        private void chk_CheckedChanged(object sender, EventArgs e)
        {
          
        }

        private void tlXmList_DoubleClick(object sender, EventArgs e)
        {
            
        }

        private void textBox_Bh_Enter(object sender, EventArgs e)
        {
        }

        private void textBox_Bh_Leave(object sender, EventArgs e)
        {
        }

        private void textBox_Mc_Enter(object sender, EventArgs e)
        {
        }

        private void textBox_Mc_Leave(object sender, EventArgs e)
        {
        }

        private void btnExtConfig_Click(object sender, EventArgs e)
        {
        }

        private void rbtHisData_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbtnSelectQd_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
           
        }

        //重载原数据
        void RefreshSourceDocument(string path)
        {
        }

        private void rbtnSelectCatalog_CheckedChanged(object sender, EventArgs e)
        {
            
        }


        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components, so it is checked before
            // disposing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Tree node tag pairing a catalog with whether the user may tick it. BandCatalog sets CanCheck
    /// to false for template default catalogs.
    /// </summary>
    internal class CatalogPlus
    {
        private GcCatalog _GcCatalog;
        private bool _CanCheck;

        public GcCatalog GcCatalog
        {
            get { return _GcCatalog; }
            set { _GcCatalog = value; }
        }

        public bool CanCheck
        {
            get { return _CanCheck; }
            set { _CanCheck = value; }
        }
    }
}
