/*
 * Tests the material guide window opened from the application menu over a project unit built with
 * two bill items. The tests check that the window lists the one client-supplied material and that
 * its add button appends a bill item for it. They also check that 替换主材 gives the supplied
 * material's ration another line's main material, and that 替换范筹 turns the supplied line into a
 * main material. Each test opens the window through OpenGuide and presses private buttons fetched
 * with Field. Each closes the window and the project view in finally, so the next test finds no
 * leftover guide form.
 */
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.QD2013.WorkSpace.Forms.材料指引;
using Xunit;
using static RaldaZa.Tests.WorkspaceCommandsTests;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 工具 > 材料指引 (材料指引窗口): the client-supplied materials of the active unit's rations listed, a bill item
    /// added for one, and the main material of the rations it is in replaced, each one step to undo.
    /// </summary>
    public class MaterialGuideTests
    {
        /// <summary>
        /// A new project's unit with two bill items: the first's ration holds the client-supplied 钢筋 and the main
        /// material 商品砼C20, the second's the main material 商品砼C30; the guide window opened by the menu.
        /// </summary>
        private static 材料指引窗口 OpenGuide(out DocumentWorkspace workspace, out GcCatalog unit, out XmItem first)
        {
            // The shown application is needed because the guide is reached only through its menu
            // item, which is clicked once the project and its items exist.
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            workspace = ProjectCalculationTests.NewProjectWithItems(out unit);
            // The ration lines keep the order given here, so HLItems[1] below is the 材料 line
            // priced 4000 and HLItems[2] the 主 line priced 300.
            first = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 1.0, 4000.0, "主", 1.0, 300.0);
            XmItem second = ProjectCalculationTests.Item(unit, "010101002001", 4, 4, "人工", 1.0, 120.0, "主", 1.0, 350.0);
            // Marking this one line 甲供 makes it the only supplied material the guide can list.
            HLItem steel = first.XmItems[0].HLItems[1];
            steel.MC = "钢筋";
            steel.ClTsbz = "甲供";
            // Distinct names for the two main materials let the second test find the C30 row by
            // name.
            first.XmItems[0].HLItems[2].MC = "商品砼C20";
            second.XmItems[0].HLItems[1].MC = "商品砼C30";
            Field<ToolStripMenuItem>(app, "材料指引ToolStripMenuItem").PerformClick();
            // Single fails if the click opened no guide or if one from an earlier test is still
            // open.
            return Application.OpenForms.OfType<材料指引窗口>().Single();
        }

        [Fact]
        public void TheMenuOpensTheGuide_ItListsTheSuppliedMaterial_增加PutsABillItemForItIntoTheUnit_UndoTakesItOff()
        {
            材料指引窗口 window = OpenGuide(out DocumentWorkspace workspace, out GcCatalog unit, out XmItem first);
            try
            {
                // The supplied-material tree holds exactly one node, whose first column joins a
                // code with the line's name.
                Assert.Equal("010101001001-3 钢筋", Assert.Single(window.tlJgcl.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()).GetValue(0));

                // The add button acts on the focused supplied material, which here can only be the
                // single node.
                Field<Button>(window, "btnAdd").PerformClick();

                // The new bill item is appended after the two existing ones, so it is the last in
                // the unit.
                XmItem added = unit.XmItems.Cast<XmItem>().Last();
                Assert.Equal(3, unit.XmItems.Count);
                // The added item takes the supplied line's code and name, with quantity 1.
                Assert.Equal(new object[] { "010101001001-3", "钢筋", 1.0 }, new object[] { added.BH, added.MC, added.SL });
                // One undo removes the whole addition, bringing the unit back to its two items.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(2, unit.XmItems.Count);
            }
            finally
            {
                window.Close();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void 替换主材_GivesTheRationsOfTheSuppliedMaterialTheMainMaterialChosen_UndoPutsTheFormerBack()
        {
            材料指引窗口 window = OpenGuide(out DocumentWorkspace workspace, out GcCatalog unit, out XmItem first);
            try
            {
                // The main-material page is a control on the window's second tab control and must
                // be the selected tab before its grid is used.
                var page = Field<材料指引主要材料控件>(window, "材料指引主要材料控件1");
                Field<TabControl>(window, "tabControl2").SelectedTab = page;
                // Rows are bound to HLItem objects, so the C30 line is found through DataBoundItem
                // rather than by cell text.
                DataGridViewRow c30 = page.information.Rows.Cast<DataGridViewRow>().Single(r => ((HLItem)r.DataBoundItem).MC == "商品砼C30");
                page.information.CurrentCell = c30.Cells[0];

                // The focused grid row supplies the new main material for the rations holding the
                // focused supplied material, which here is the first item's ration only.
                Field<Button>(window, "btnReplaceZc").PerformClick();

                HLItem main = first.XmItems[0].HLItems[2];
                Assert.Equal(new object[] { "010101002001-3", "商品砼C30", 350.0 }, new object[] { main.BH, main.MC, main.DJ });
                // HJ follows the new price, so with the line's quantity of 1.0 it becomes 350.
                Assert.Equal(350, main.HJ, 6);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                // Undo restores code, name and price together as one step.
                Assert.Equal(new object[] { "010101001001-6", "商品砼C20", 300.0 }, new object[] { main.BH, main.MC, main.DJ });
            }
            finally
            {
                window.Close();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void 替换范筹_MakesTheLinesOfTheFocusedSuppliedMaterialMainMaterials()
        {
            材料指引窗口 window = OpenGuide(out DocumentWorkspace workspace, out GcCatalog unit, out XmItem first);
            try
            {
                // No row is picked first, so the button works on the focused node of the
                // supplied-material tree, the single 钢筋 line.
                Field<Button>(window, "btnReplace").PerformClick();

                HLItem steel = first.XmItems[0].HLItems[1];
                // The category LB becomes 主 while the supply mark 甲供 stays.
                Assert.Equal(new[] { "主", "甲供" }, new[] { steel.LB, steel.ClTsbz });
                // The test reads the success tip from MTipShow.LastMessage.
                Assert.Equal("替换成功！", MTipShow.LastMessage);
            }
            finally
            {
                window.Close();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
