using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// A document workspace as the 主要项目/主要材料 marking window reads it: the bill pane (the active page's item
    /// tree), the catalog pane, the consumption pane, the records to put back and the messages of the work.
    /// </summary>
    public class 标识工作空间
    {
        public 标识工作空间(IDocumentWorkspace workspace)
        {
            Workspace = workspace;
            UndoMementos = new List<IMemento>();
            Messages = new List<string>();
            BrowserPad = new trvLab工程目录(workspace, null);
            RightPad = new trvLab消耗量(null);
        }

        public IDocumentWorkspace Workspace { get; private set; }

        /// <summary>The bill pane: the item tree (tlItems) of the page shown; none without one.</summary>
        public object DocumentForWordGraphWindows
        {
            get
            {
                Control view = Workspace == null ? null : Workspace.ActiveExpansionView as Control;
                cxTreeList tree = view == null ? null : view.Controls.Find("tlItems", true).OfType<cxTreeList>().FirstOrDefault();
                return tree == null ? null : new trvCommon(tree);
            }
        }

        /// <summary>The records the window puts back after marking (none unless handed in).</summary>
        public List<IMemento> UndoMementos { get; set; }

        public trvLab工程目录 BrowserPad { get; private set; }

        public trvLab消耗量 RightPad { get; set; }

        /// <summary>The messages of the work, in order.</summary>
        public List<string> Messages { get; private set; }

        public void AlertMessage(string message)
        {
            Messages.Add(message);
        }

        /// <summary>Shows the workspace's pages again.</summary>
        public void UpdateBlacklist()
        {
            if (Workspace != null)
                Workspace.RefreshView(true);
        }
    }

    /// <summary>
    /// Small services of the marking window on the model and the tree rows.
    /// </summary>
    public static class 标识Extensions
    {
        /// <summary>The top row above the node (the node itself at the top).</summary>
        public static DevExpress.XtraTreeList.Nodes.TreeListNode RootNode(this DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            while (node != null && node.ParentNode != null)
                node = node.ParentNode;
            return node;
        }

        /// <summary>Whether the list holds anything.</summary>
        public static bool NotEmpty<T>(this ICollection<T> items)
        {
            return items != null && items.Count > 0;
        }

        /// <summary>Puts back what the record changed.</summary>
        public static void ExcuteRevert(this IMemento memento, 标识工作空间 workspace)
        {
            memento.UndoIt();
        }
    }
}
