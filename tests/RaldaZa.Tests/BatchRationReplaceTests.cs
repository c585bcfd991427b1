/*
 * Drives the batch ration replace window directly, on a shown project whose wall item gets two
 * rations. The ration to put in is chosen in AddRationDialog. The search then lists the rations of
 * the active unit in a tree; only the first is checked, and replacing rewrites it in place. A
 * timer clicks away the message box that the replace raises, since the button click would
 * otherwise wait on it.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.基础单价.右键菜单窗体;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 子目批量替换 (BatchReplaceDeXmForm, opened by nothing yet, so opened directly): on a project made by 新建工程 the
    /// rations of the chosen scope are found, the checked ones take the ration picked in 选择子目.
    /// </summary>
    public class BatchRationReplaceTests
    {
        /// <summary>
        /// Finds a control anywhere under form by name. Single fails the test if the name is
        /// missing or used twice.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void Replace_TheCheckedRationTakesThePickedRationsCodeNameAndUnit_TheUncheckedOneIsKept()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            var brick = new XmItem { BH = "A1-1", MC = "砌砖", DW = "m3", SL = 1 };
            var block = new XmItem { BH = "A1-9", MC = "砌块", DW = "10m3", SL = 1 };
            wall.XmItems.Add(brick);
            wall.XmItems.Add(block);
            try
            {
                // The active unit sets the scope that the search runs over.
                workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位1");
                using (var form = new BatchReplaceDeXmForm { WorkSpace = workspace })
                {
                    form.Init();
                    form.Show();
                    DialogJobsTests.RunAnswered<AddRationDialog>(() => Find<Button>(form, "btnSelectMaterial").PerformClick(), dialog =>
                    {
                        var list = Find<ListBox>(dialog, "lstRations");
                        // Picks the entry by its list text. FindIndex gives −1 if the entry is
                        // missing, which leaves nothing selected.
                        list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "A1-9 砌块");
                        Find<Button>(dialog, "btnOK").PerformClick();
                    });
                    Find<DevExpress.XtraEditors.SimpleButton>(form, "btnSearch").PerformClick();
                    var tree = Find<cxTreeList>(form, "treeList1");
                    var rows = tree.Nodes.Cast<TreeListNode>().ToList();
                    // Rows follow the order in which the rations were added to the wall.
                    Assert.Equal(new object[] { "砌砖", "砌块" }, rows.Select(n => n.GetValue("TreeListColumn1")));
                    // Only 砌砖 is checked, so only it may change.
                    rows[0].SetValue("Check", true);

                    // The timer ticks inside the message box's own message loop and presses the
                    // first button of any visible MessageBoxForm, so PerformClick can return.
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                            if (box != null)
                                box.Controls.OfType<Button>().First().PerformClick();
                        };
                        timer.Start();
                        Find<DevExpress.XtraEditors.SimpleButton>(form, "btnReplace").PerformClick();
                    }
                }

                // The checked ration now carries A1-9's code, name and unit. It is still the same
                // object, changed in place.
                Assert.Equal(new[] { "A1-9", "砌块", "10m3" }, new[] { brick.BH, brick.MC, brick.DW });
                // 砌块 already had these values, so this shows it was left as it was.
                Assert.Equal(new[] { "A1-9", "砌块", "10m3" }, new[] { block.BH, block.MC, block.DW });
                // The wall still holds two rations in their original order; none was added or
                // removed.
                Assert.Equal(new[] { "A1-9", "A1-9" }, wall.XmItems.Select(x => x.BH));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
