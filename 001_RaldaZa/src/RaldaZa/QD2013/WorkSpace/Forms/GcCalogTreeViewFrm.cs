/*
 * Shows a catalog element as a tree in a modal tool window. Show hands the work to the thread
 * pool, where the form is built and shown, so the caller does not wait. Any element that is not a
 * GcCatalog leaves the tree empty. CatalogNode recurses through child catalogs, then adds bill
 * items with their lines under each.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class GcCalogTreeViewFrm : Form
    {
        public static void Show(Element element)
        {
            // ShowDialog runs its own message loop on the pool thread, so that thread stays busy
            // until the window closes.
            ThreadPool.QueueUserWorkItem(x => {
                var treeFrm = new GcCalogTreeViewFrm(element);
                treeFrm.ShowDialog();
            });
        }

        public GcCalogTreeViewFrm(Element element)
        {
            InitializeComponent();

            this.BuildContent(treeView1, element);

            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
        }


        /// <summary>
        /// 定额-子目-构件目录树: one node a catalog (its name), under it its catalogs, then its bill
        /// items (code and name) with their consumption lines (code and name) under each.
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="element"></param>
        private void BuildContent(TreeView treeView, Element element)
        {
            GcCatalog catalog = element as GcCatalog;
            if (catalog == null)
                return;
            treeView.Nodes.Add(CatalogNode(catalog));
            treeView.ExpandAll();
        }

        private static TreeNode CatalogNode(GcCatalog catalog)
        {
            TreeNode node = new TreeNode(catalog.Name);
            // Child catalogs come first, each one built recursively, followed by this catalog's
            // bill items.
            foreach (GcCatalog child in catalog.GetCatalogs().Cast<GcCatalog>())
            {
                node.Nodes.Add(CatalogNode(child));
            }
            foreach (XmItem xmItem in catalog.XmItems)
            {
                // Trim drops the joining space when one part is empty: BH "" and MC "墙" give "墙".
                TreeNode itemNode = new TreeNode((xmItem.BH + " " + xmItem.MC).Trim());
                foreach (HLItem line in xmItem.HLItems)
                {
                    itemNode.Nodes.Add((line.BH + " " + line.MC).Trim());
                }
                node.Nodes.Add(itemNode);
            }
            return node;
        }
    }
}
