/*
 * Drives the 其他费用 page through its own controls inside a live application workspace, and checks
 * the fee model the page edits. Each test builds or opens a project and switches to the tab to get
 * the OtherFeeFrm view. It then acts on the tlCostFee tree or the toolbar buttons, and asserts on
 * the FyItem objects behind the rows and on the project's grand total. The undo/redo checks rely
 * on each button click or typed value being exactly one step of the history. Every test closes its
 * workspace in a finally block, so the next test does not find this view still open.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CostSummary.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.OtherFee.Forms;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The 其他费用 page (OtherFeeFrm) and its variable panel (SysVarsPopForm).
    /// </summary>
    public class OtherFeePageTests
    {
        /// <summary>
        /// Walks the control tree depth-first and lazily, yielding each child before its own
        /// descendants. The popup's ListView and RichTextBox sit at unknown depths inside MyPop1,
        /// so the callers search every level.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control inner in AllControls(child))
                    yield return inner;
            }
        }

        [Fact]
        public void FeeBase_PickedInTheVariablePanel_BecomesTheFeesBase()
        {
            // Runs before anything touches Global.AppWorkspace, which the next line adds the
            // workspace to.
            AppStart.Init(null);
            DocumentWorkspace workspace = Global.AppWorkspace.AddNewDocumentWorkspace();
            try
            {
                // The document is built by hand rather than loaded, so the fee table holds only
                // the two rows inserted below.
                var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
                GcCatalog unit = document.Add();
                // FyTables is assigned before FindOrCreateTable is called on it, because a new
                // catalog is given no list here.
                unit.FyTables = new FyTableList(unit);
                FyTable table = unit.FyTables.FindOrCreateTable(FyTableType.FyQt);
                FyItem reserve = table.FyItems.Insert();
                reserve.BL = "ZLJ";
                reserve.MC = "暂列金额";
                reserve.HJ = 1000;
                FyItem service = table.FyItems.Insert();
                service.BL = "ZCBFWF";
                service.MC = "总承包服务费";
                // The document and the active catalog are set before the tab is clicked, so the
                // page binds to this unit's FyQt table.
                workspace.Document = document;
                workspace.ActiveCatalog = unit;
                ProjectPagesTests.ClickTab<object>(workspace, "其他费用");
                OtherFeeFrm view = Assert.IsType<OtherFeeFrm>(workspace.ActiveExpansionView);

                // One root node per inserted fee: two inserts give two nodes.
                Assert.Equal(2, view.tlCostFee.Nodes.Count);
                // Each node's Tag is the FyItem it shows, and Single matches it by reference.
                TreeListNode serviceNode = view.tlCostFee.Nodes.Cast<TreeListNode>().Single(n => n.Tag == service);
                view.tlCostFee.FocusedNode = serviceNode;
                // The Jsjg column is focused on the service row before ShowEditor, so the editor
                // that opens is the popup container for that row's base.
                view.tlCostFee.FocusedColumn = view.tlCostFee.Columns["Jsjg"];
                view.tlCostFee.ShowEditor();
                var editor = Assert.IsType<PopupContainerEdit>(view.tlCostFee.ActiveEditor);
                editor.ShowPopup();

                // The panel lists the table's fees by name and code; the user writes the base from them and closes it.
                ListView variables = AllControls(view.MyPop1).OfType<ListView>().Single();
                Assert.Contains(variables.Items.Cast<ListViewItem>(), item => item.Text == "暂列金额" && item.Name == "ZLJ");
                RichTextBox expression = AllControls(view.MyPop1).OfType<RichTextBox>().Single();
                // Writing the text and then closing the popup is the path a user takes. Closing is
                // what commits the expression to the focused fee.
                expression.Text = "[ZLJ]*0.05";
                editor.ClosePopup();

                Assert.Equal("[ZLJ]*0.05", service.Jsjg);
                // Only the focused row is written. The reserve fee's base stays unset even though
                // the expression names it.
                Assert.Null(reserve.Jsjg);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// Searches the view recursively for toolStrip1 and picks the item by its caption. Single
        /// throws if no button has that text, or if two do.
        /// </summary>
        private static ToolStripItem Button(OtherFeeFrm view, string text)
        {
            return ((ToolStrip)view.Controls.Find("toolStrip1", true).Single()).Items.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        [Fact]
        public void OtherFeePage_OnAMenuProject_AddAddSubItemAndDelete_OfAFeeItAdded_EachUndoneAndRedone()
        {
            // A project with one priced item of 10 × 100, opened in the shown application window.
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectPagesTests.MenuProjectWith(app, ProjectPagesTests.PricedItem("010101001001", "平整场地", 10, 100));
            try
            {
                OtherFeeFrm view = ProjectPagesTests.ClickTab<OtherFeeFrm>(workspace, "其他费用");
                FyList fees = view.FyTable.FyItems;
                // A new project starts with an empty other-fee table, so every count below comes
                // from these clicks alone.
                Assert.Empty(fees);
                // Clicks the button and expects ClickItem to return nothing. It then checks the
                // done state, undoes, checks the undone state, redoes and checks the done state
                // again. This proves each click is exactly one history step that can be replayed.
                System.Action<string, System.Action, System.Action> step = (text, done, undone) =>
                {
                    Assert.Empty(MainMenu.ClickItem(Button(view, text)));
                    done();
                    Assert.True(app.InvokeAction("工程.撤销"));
                    undone();
                    Assert.True(app.InvokeAction("工程.重做"));
                    done();
                };

                step("增加", () => Assert.Single(view.tlCostFee.Nodes), () => Assert.Empty(view.tlCostFee.Nodes));
                // The model and the tree agree: the single fee in the table is the same object as
                // the first node's Tag.
                FyItem fee = Assert.Single(fees);
                Assert.Same(fee, view.tlCostFee.Nodes[0].Tag);
                // The sub-item and delete buttons work on the focused row, so focus is put on the
                // first row before each of them.
                view.tlCostFee.FocusedNode = view.tlCostFee.Nodes[0];
                step("增加子项", () => Assert.Single(fee.FyItems), () => Assert.Empty(fee.FyItems));
                view.tlCostFee.FocusedNode = view.tlCostFee.Nodes[0];
                // Undoing the delete brings back the same FyItem instance, not a copy.
                step("删除", () => Assert.Empty(fees), () => Assert.Same(fee, Assert.Single(fees)));
                // After the final redo the fee is gone, and so is its row.
                Assert.Empty(view.tlCostFee.Nodes);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void OtherFeePage_ASubFeeAddedToAFeeItAdded_IsShown_AndABaseTypedIntoItRaisesTheTotalByIt()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectPagesTests.MenuProjectWith(app, ProjectPagesTests.PricedItem("010101001001", "平整场地", 10, 100));
            try
            {
                // The last row of the ZjHz summary table is read as the project total. Its value
                // is taken before the page is opened, so the later check measures only the change
                // the fee makes.
                FyItem total = workspace.Document.FyTables.ZjHz().FyItems.Last();
                double before = total.HJ;
                OtherFeeFrm view = ProjectPagesTests.ClickTab<OtherFeeFrm>(workspace, "其他费用");
                MainMenu.ClickItem(Button(view, "增加"));
                FyItem fee = Assert.Single(view.FyTable.FyItems);
                view.tlCostFee.FocusedNode = view.tlCostFee.Nodes[0];

                MainMenu.ClickItem(Button(view, "增加子项"));

                FyItem sub = Assert.Single(fee.FyItems);
                // The sub-fee shows as a child node of its parent fee's row, not as a new root
                // row.
                TreeListNode subNode = Assert.Single(view.tlCostFee.Nodes[0].Nodes.Cast<TreeListNode>());
                Assert.Same(sub, subNode.Tag);
                // The value is typed into the sub-fee's Jsjg cell, as a user would.
                ConsumptionJobsTests.Type(view.tlCostFee, subNode, "Jsjg", "200");
                // The sub-fee's amount is its fee's, and the total's.
                Assert.Equal(new[] { "200", "200" }, new[] { view.tlCostFee.Nodes[0].Nodes[0].GetDisplayText("HJ"), view.tlCostFee.Nodes[0].GetDisplayText("HJ") });
                // The sub-fee's 200 rolls up through its parent into the grand total.
                Assert.Equal(before + 200, total.HJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void OtherFeePage_ANameTypedForAFeeItAdded_IsKept()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectPagesTests.MenuProjectWith(app, ProjectPagesTests.PricedItem("010101001001", "平整场地", 10, 100));
            try
            {
                OtherFeeFrm view = ProjectPagesTests.ClickTab<OtherFeeFrm>(workspace, "其他费用");
                MainMenu.ClickItem(Button(view, "增加"));
                FyItem fee = Assert.Single(view.FyTable.FyItems);

                // The name is typed into the MC cell. Both the model and the row's display text
                // must then hold it.
                ConsumptionJobsTests.Type(view.tlCostFee, view.tlCostFee.Nodes[0], "MC", "检验试验费");

                Assert.Equal("检验试验费", fee.MC);
                Assert.Equal("检验试验费", view.tlCostFee.Nodes[0].GetDisplayText("MC"));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void OtherFeePage_AnAmountTypedAsTheBase_RaisesTheTotalsByIt_AStepOfTheHistory()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectPagesTests.MenuProjectWith(app, ProjectPagesTests.PricedItem("010101001001", "平整场地", 10, 100));
            try
            {
                FyItem total = workspace.Document.FyTables.ZjHz().FyItems.Last();
                double before = total.HJ;
                // The priced item (10 × 100) makes the total nonzero, so the +500 check below
                // cannot pass by accident on an empty project.
                Assert.NotEqual(0, before);
                OtherFeeFrm view = ProjectPagesTests.ClickTab<OtherFeeFrm>(workspace, "其他费用");
                MainMenu.ClickItem(Button(view, "增加"));
                FyItem fee = Assert.Single(view.FyTable.FyItems);

                ConsumptionJobsTests.Type(view.tlCostFee, view.tlCostFee.Nodes[0], "Jsjg", "500");

                // A plain amount used as the base becomes the fee's amount unchanged: typing 500
                // shows 500.
                Assert.Equal("500", view.tlCostFee.Nodes[0].GetDisplayText("HJ"));
                Assert.Equal(before + 500, total.HJ);
                CostSummaryFrm summary = ProjectPagesTests.ClickTab<CostSummaryFrm>(workspace, "造价汇总");
                // The 造价汇总 page's last row shows the same new total, formatted with the default
                // ToString.
                Assert.Equal((before + 500).ToString(), summary.tlCostSummary.AllNodes().Last().GetDisplayText("HJ"));
                // The undo takes the typed value back, not the fee's 增加 before it.
                Assert.True(app.InvokeAction("工程.撤销"));
                // The fee row itself survives the undo: the same instance is still the only item,
                // with its base cleared back to null.
                Assert.Same(fee, Assert.Single(view.FyTable.FyItems));
                Assert.Null(fee.Jsjg);
                Assert.Equal(before, total.HJ);
                Assert.True(app.InvokeAction("工程.重做"));
                Assert.Equal(before + 500, total.HJ);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }
    }
}
