using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class GcCalogTreeViewFrm : Form
    {
        public static void Show(Element element)
        {
            // The form runs its own modal loop on a thread-pool thread, so Show returns at once
            // and no window owns the form.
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
        /// 定额-子目-构件目录树
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="element"></param>
        private void BuildContent(TreeView treeView, Element element)
        {

            // Each branch catalog item gives one top-level node with no child nodes.
            foreach (ContentItem item in element.BranchCatalog)
            {
                //分部的目录tree节点
                TreeNode fbNode = new TreeNode();
                fbNode.Text = item.Code + " " + item.Content;

                foreach (KeyValuePair<string, Element> child in element.ChildrenPairs)
                {
                    fbNode.Text = child.Key + child.Value.Main.Image;
                }
                treeView.Nodes.Add(fbNode);
            }
        }
    }
}
