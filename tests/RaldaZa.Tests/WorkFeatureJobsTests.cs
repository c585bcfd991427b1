using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.QD2013.工作特征.Actions;
using Xunit;

namespace RaldaZa.Tests
{
    public class CommandsTests_h4
    {
        /// <summary>
        /// A work-feature view showing an item with the features A, B, C, the row of B focused and selected.
        /// </summary>
        private static WorkFeaturesFrm ViewWithFeatureBFocused(out XmItem xmItem)
        {
            xmItem = new XmItem();
            xmItem.XmTz = new XmTz();
            xmItem.XmTz.XmTzItems = new GcKeyValueList<XmTzItem>();
            foreach (string name in new[] { "A", "B", "C" })
                xmItem.XmTz.XmTzItems.Add(new XmTzItem { MC = name });
            var view = new WorkFeaturesFrm();
            view.XmItem = xmItem;
            TreeListNode rowOfB = view.TreeList.AllNodes().First(node => node.Tag is XmTzItem && ((XmTzItem)node.Tag).MC == "B");
            view.TreeList.FocusedNode = rowOfB;
            view.TreeList.SetSelectNodes(true);
            return view;
        }

        private static IHistoryMemento Run(string command, WorkFeaturesFrm view)
        {
            var action = (WorkFeaturesViewAction)new WorkspaceActionFactory().NewAction(command, 0);
            action.View = view;
            return action.PerformAction(null);
        }

        private static string[] Names(XmItem xmItem)
        {
            return xmItem.XmTz.XmTzItems.Select(item => item.MC).ToArray();
        }

        [Fact]
        public void WorkFeatureMoveUp_MovesTheFocusedFeatureBeforeItsPredecessorAndRenumbers()
        {
            XmItem xmItem;
            using (WorkFeaturesFrm view = ViewWithFeatureBFocused(out xmItem))
            {
                Assert.NotNull(Run("工作特征.上移", view));

                Assert.Equal(new[] { "B", "A", "C" }, Names(xmItem));
                Assert.Equal(new[] { "1", "2", "3" }, xmItem.XmTz.XmTzItems.Select(item => item.XH).ToArray());
                TreeListNode branch = view.TreeList.FocusedNode.ParentNode;
                Assert.Equal("B", ((XmTzItem)branch.Nodes[0].Tag).MC);

                // On the first feature it changes nothing.
                view.TreeList.FocusedNode = branch.Nodes[0];
                Assert.Null(Run("工作特征.上移", view));
                Assert.Equal(new[] { "B", "A", "C" }, Names(xmItem));
            }
        }

        [Fact]
        public void WorkFeatureDelete_WithTheBranchRowSelected_RefusesAndKeepsTheFeatures()
        {
            XmItem xmItem;
            using (WorkFeaturesFrm view = ViewWithFeatureBFocused(out xmItem))
            {
                view.TreeList.FocusedNode = view.TreeList.FocusedNode.ParentNode;
                view.TreeList.SetSelectNodes(true);

                var error = Assert.Throws<System.Exception>(() => Run("工作特征.删除", view));

                Assert.Equal("当前节点不是工作特征节点！", error.Message);
                Assert.Equal(new[] { "A", "B", "C" }, Names(xmItem));
            }
        }

        private class ListBand : ElementListBandHelper
        {
            protected override IRuner GetRuner()
            {
                return null;
            }
        }

        [Fact]
        public void ElementListBand_ShowsTheFilteredElementsAndFocusesTheLastIdent()
        {
            var elements = new[] { 1L, 2L, 3L }.Select(ident => new Element { Ident = ident, Name = "e" + ident, IsZeroLeaf = true }).ToList();
            using (var tree = new RaldaZa.UIControl.cxTreeList())
            {
                tree.Columns.AddField("Name").Visible = true;

                new ListBand().Band(tree, elements, 2L, element => element.Ident != 3L, isKeepTop: false);

                Assert.Equal(new object[] { 1L, 2L }, tree.AllNodes().Select(node => node.GetValue(Meta.IDENT)).ToArray());
                Assert.Equal(2L, tree.FocusedNode.GetValue(Meta.IDENT));
                Assert.Same(tree.FindNodeByIdent(2L), tree.FocusedNode);
            }
        }
    }
}
