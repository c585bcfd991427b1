/*
 * Dialog for choosing where in the pricing document an Excel import starts. Init stores the
 * workspace, derives a start catalog from the first Excel catalog row and shows the document's
 * catalogs as a tree. The two buttons close the dialog with OK or Cancel, and the caller reads
 * DialogResult and StartGcCatalog. ReBuildCatalog searches the tree for a node that fits a given
 * catalog and closes the dialog with OK when it finds one.
 */
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QdViewShare.Excel导入
{
    public partial class ImportOptionForm : Form
    {
        private IDocumentWorkspace _ws;
        private GcCatalog _startGcCatalog;//指定开始导入的分类项的计价文档树的分类项
        private string _startCatalog;

        public IDocumentWorkspace Workspace
        {
            get { return _ws; }
            set { _ws = value; }
        }

        public GcCatalog StartGcCatalog
        {
            get { return _startGcCatalog; }
            set { _startGcCatalog = value; }
        }

        public string StartCatalog
        {
            get { return _startCatalog; }
            set { _startCatalog = value; }
        }

        public ImportOptionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Workspace must be set before InitStartCatalog, because the catalog lookup reads
        /// Workspace.Document.
        /// </summary>
        public void Init(IDocumentWorkspace workspace, CDataRow excelFirstCatalogData)
        {
            Workspace = workspace;
            InitStartCatalog(excelFirstCatalogData);
            BandTree(workspace.Document);
        }

        /// <summary>
        /// 设置开始关联的文件分类项
        /// </summary>
        public void InitStartCatalog(CDataRow excelFirstCatalogData)
        {
            if (excelFirstCatalogData != null)
            {
                // Column "13" is required; without it neither the text box nor StartGcCatalog
                // changes. The text box shows column "4" (or 未识别 when it is empty), followed by
                // two spaces and column "13".
                if (excelFirstCatalogData.GetValue("13") != null)
                {
                    string firstCatalogName = excelFirstCatalogData.GetValue("4") == null ? "未识别" : excelFirstCatalogData.GetValue("4").ToString();
                    string firstCatalogType = excelFirstCatalogData.GetValue("2") == null ? "未识别" : excelFirstCatalogData.GetValue("2").ToString();
                    string text = excelFirstCatalogData.GetValue("13").ToString();
                    tbStartCatalog.Text = firstCatalogName + "  " + text;

                    // Only the value 单项工程 triggers a lookup, which takes the first document
                    // catalog whose Name equals column "4". Any other value leaves StartGcCatalog
                    // unchanged.
                    switch (text)
                    {
                        case "单项工程":
                            StartGcCatalog = Workspace.Document.Catalogs.Find(p =>
                                {
                                    return p.Name == firstCatalogName;
                                });
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the configuration on every call and returns true when any entry whose TypeName
        /// is excelType maps to catalogType.
        /// </summary>
        private bool IsTypeEqual(string excelType, Type catalogType)
        {
            var types = XmTreeParsConfigs.CreateConfigsFromExcelFile().Where(p => p.TypeName == excelType)
                .Select(p => p.CatalogType);
            return types.Where(p => p == catalogType).Count() > 0;
        }

        /// <summary>
        /// Adds a new root named after the document on every call, so calling it twice shows two
        /// trees.
        /// </summary>
        public void BandTree(Document document)
        {
            TreeNode root = tvGcCatalogs.Nodes.Add(document.Name);
            root.Nodes.AddRange(document.Catalogs.ToTreeNodes());
            tvGcCatalogs.ExpandAll();
        }
        /// <summary>
        /// Depth-first search: at each level it first tests the direct children, and only when none
        /// fits does it recurse into every child. A node fits when its Text equals catalog.ShortMsg
        /// and some config for catalogType lists the exact runtime type of its Tag. On a fit,
        /// catalog takes the Id of the node's GcCatalog, becomes StartGcCatalog, and the dialog
        /// closes with OK.
        /// </summary>
        public void ReBuildCatalog(TreeNode node, GcCatalog catalog, string catalogType)
        {
            var configs = XmTreeParsConfigs.CreateConfigsFromExcelFile();
            var children = node.Nodes;
            Func<TreeNode, bool> isEqual = (n) =>
            {
                bool equalResult = false;
                equalResult = n.Text == catalog.ShortMsg && configs.Where(p => p.TypeName == catalogType && p.CatalogType == n.Tag.GetType()).Count() != 0;
                return equalResult;
            };
            TreeNode newNode = children.Cast<TreeNode>().FirstOrDefault(isEqual);

            if (newNode != null)
            {
                catalog.Id = ((GcCatalog)newNode.Tag).Id;
                this.StartGcCatalog = catalog;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                if (children != null && children.Count > 0)
                {
                    Action<TreeNode> a = (child) => ReBuildCatalog(child, catalog, catalogType);
                    children.Cast<TreeNode>().ToList().ForEach(a);
                }
            }
        }

        private void btnMatch_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnMisMatch_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void tvGcCatalogs_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only the text box follows the tree selection; StartGcCatalog keeps whatever
            // InitStartCatalog or ReBuildCatalog set.
            GcCatalog gcCatalog = e.Node.Tag as GcCatalog;
            if (gcCatalog != null)
                tbStartCatalog.Text = gcCatalog.Name + "  " + gcCatalog.Bh._ToString();
        }
    }
}
