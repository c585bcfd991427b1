using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using Xunit;
using 费用编辑.Forms;

namespace RaldaZa.Tests
{
    public class S6_EditingViewsTests
    {
        /// <summary>
        /// Shows the fee view's tree in a window, puts the pointer over the given node (or below
        /// every node) and runs 费用编辑.删除, found by its name, on the view.
        /// </summary>
        private static void DeleteUnderPointer(BaseFeeFormExpansion view, TreeListNode target)
        {
            var tree = view.OperatingTreeList;
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(400, 300) })
            {
                tree.Dock = DockStyle.Fill;
                form.Controls.Add(tree);
                form.Show();
                Application.DoEvents();
                Point point = new Point(tree.ClientSize.Width / 2, tree.ClientSize.Height - 2);
                for (int y = 0; target != null && y < tree.ClientSize.Height; y++)
                {
                    if (tree.CalcHitInfo(new Point(point.X, y)).Node == target)
                    {
                        point.Y = y;
                        break;
                    }
                }
                Cursor.Position = tree.PointToScreen(point);
                Application.DoEvents();
                CommandsTests_h8.Run("费用编辑.删除", view);
                form.Controls.Remove(tree);
            }
        }

        [Fact]
        public void FeeDelete_DeletesTheItemUnderThePointer_NotTheFocusedOne()
        {
            var view = CommandsTests_h8.NewZjhzView();
            FyItem focused = view.FyTable.FyItems.Insert();
            FyItem pointed = view.FyTable.FyItems.Insert();
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.AddNode(focused, null);
            TreeListNode target = view.OperatingTreeList.AddNode(pointed, null);

            DeleteUnderPointer(view, target);

            Assert.Same(focused, Assert.Single(view.FyTable.FyItems));

            // With the pointer below every node it deletes nothing.
            DeleteUnderPointer(view, null);
            Assert.Same(focused, Assert.Single(view.FyTable.FyItems));
        }

        [Fact]
        public void FeeDelete_AChildUnderThePointer_LeavesItsParentAndSibling()
        {
            var view = CommandsTests_h8.NewZjhzView();
            FyItem parent = view.FyTable.FyItems.Insert();
            FyItem kept = view.FyTable.FyItems.Insert(parent);
            FyItem pointed = view.FyTable.FyItems.Insert(parent);
            TreeListNode parentNode = view.OperatingTreeList.AddNode(parent, null);
            view.OperatingTreeList.FocusedNode = parentNode;
            view.OperatingTreeList.AddNode(kept, parentNode);
            TreeListNode target = view.OperatingTreeList.AddNode(pointed, parentNode);
            parentNode.Expanded = true;

            DeleteUnderPointer(view, target);

            Assert.Same(parent, Assert.Single(view.FyTable.FyItems));
            Assert.Same(kept, Assert.Single(parent.FyItems));
        }
    }
}
