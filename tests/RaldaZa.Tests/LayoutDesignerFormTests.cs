using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The column layout designer of a tree list (UIControl/LayoutDesignerForm): it lists the tree's columns from
    /// the tree's layout, and OK writes what the user set back into the layout.
    /// </summary>
    public class LayoutDesignerFormTests
    {
        private const string Layout =
            "<Layout ScrollRows=\"1\"><Columns>" +
            "<Column FieldName=\"BH\" Caption=\"编号\" Visible=\"true\" VisibleIndex=\"1\" Width=\"80\" />" +
            "<Column FieldName=\"MC\" Caption=\"名称\" Visible=\"true\" VisibleIndex=\"2\" Width=\"120\" />" +
            "</Columns></Layout>";

        [Fact]
        public void Designer_ListsTheTreesColumns_AndOkSavesAHiddenColumn()
        {
            var tree = new cxTreeList { XmlLayout = Layout };
            using (var form = new LayoutDesignerForm())
            {
                form.TreeList = tree;
                var columns = (TreeView)form.Controls.Find("tvColumns", true).Single();
                Assert.Equal(new[] { "编号", "名称" }, columns.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                Assert.True(columns.Nodes.Cast<TreeNode>().All(n => n.Checked));

                // Shown as a dialog, the user hides 名称 and presses OK.
                DialogResult result = DialogResult.None;
                DialogJobsTests.RunAnswered<LayoutDesignerForm>(() => result = form.ShowDialog(), shown =>
                {
                    columns.Nodes[1].Checked = false;
                    ((Button)shown.Controls.Find("btnOk", true).Single()).PerformClick();
                });

                Assert.Equal(DialogResult.OK, result);
                var saved = XDocument.Parse(form.XmlLayout).Descendants("Column").ToDictionary(c => (string)c.Attribute("FieldName"));
                Assert.Equal("true", (string)saved["BH"].Attribute("Visible"));
                Assert.Equal("false", (string)saved["MC"].Attribute("Visible"));
                Assert.Equal("0", (string)saved["MC"].Attribute("VisibleIndex"));
                Assert.Equal("120", (string)saved["MC"].Attribute("Width"));
            }
        }
    }
}
