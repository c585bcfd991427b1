using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.UIBase.CustomComboBox;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    public class ViewsTests
    {
        [Fact]
        public void CustomComboBox_CheckedFields_ListedInItemOrderAndJoinedInText()
        {
            using (var box = new CustomComboBox())
            {
                box.Items.AddRange(new object[] { "编码", "名称", "单位" });
                box.SetItemChecked(2, true);
                box.SetItemChecked(0, true);

                Assert.Equal(new[] { "编码", "单位" }, box.CheckBoxItems().Select(item => item.Description));
                Assert.Equal(new[] { 0, 2 }, box.CheckBoxItems().Select(item => item.Index));
                Assert.Equal("编码,单位", box.Text);

                // An unchecked field leaves the list and the text.
                box.SetItemChecked(0, false);
                Assert.False(box.GetItemChecked(0));
                Assert.Equal(new[] { "单位" }, box.CheckBoxItems().Select(item => item.Description));
                Assert.Equal("单位", box.Text);
            }
        }

        private class WheelTree : cxTreeListPlus
        {
            public void Wheel(int delta)
            {
                this.OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta));
            }
        }

        private static WheelTree TreeWithRows(int count)
        {
            var tree = new WheelTree();
            tree.Columns.AddField("Name");
            for (int i = 0; i < count; i++)
                tree.AppendNode(new object[] { "row" + i }, null);
            tree.TopVisibleNodeIndex = 10;
            return tree;
        }

        [Fact]
        public void TreeWheel_HandlerCancels_TreeDoesNotScroll()
        {
            using (var tree = TreeWithRows(60))
            {
                tree.OnMouseWheelScroll += (sender, e) => e.HandlerCancel = true;
                tree.Wheel(-120);

                Assert.Equal(10, tree.TopVisibleNodeIndex);
            }

            // A handler that leaves the event sees its delta, and the tree scrolls.
            using (var tree = TreeWithRows(60))
            {
                int seenDelta = 0;
                tree.OnMouseWheelScroll += (sender, e) => seenDelta = e.Delta;
                tree.Wheel(-120);

                Assert.Equal(-120, seenDelta);
                Assert.True(tree.TopVisibleNodeIndex > 10);
            }
        }
    }
}
