using System.Linq;
using RaldaZa.Framework.UIBase.CustomComboBox;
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
            }
        }

        [Fact]
        public void CustomComboBox_UncheckedField_LeavesListAndText()
        {
            using (var box = new CustomComboBox())
            {
                box.Items.AddRange(new object[] { "编码", "名称" });
                box.SetItemChecked(0, true);
                box.SetItemChecked(1, true);
                box.SetItemChecked(0, false);

                Assert.False(box.GetItemChecked(0));
                Assert.Equal(new[] { "名称" }, box.CheckBoxItems().Select(item => item.Description));
                Assert.Equal("名称", box.Text);
            }
        }
    }
}
