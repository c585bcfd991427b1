/*
 * Tests the 计算式 page's line commands on the wall's formula lines. ExpressionOfWall builds the
 * project, finds the page, gives the wall two known lines and focuses one. Each test then invokes
 * a command by name and compares the wall's lines as "Desc/Exp" strings. Append and delete are
 * also undone through 工程.撤销 to check that the wall's lines come back, and every test closes the
 * project's view in its finally block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.项目;
using Xunit;
using 计算式;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The formula commands (计算式.*) run from the 计算式 page of the bill view on a project's bill item (the wall),
    /// found by name through the page's action factory and run by the workspace's runner.
    /// </summary>
    public class ExpressionCommandsTests
    {
        private static IEnumerable<Control> Descendants(Control control)
        {
            // Walks depth-first, each child before its own children, so controls nested at any
            // depth are found.
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        /// <summary>
        /// The wall's 计算式 page, the wall holding the lines a ("墙长", "12+8") and b ("扣门", "-2.1"), the given one
        /// focused (-1: none).
        /// </summary>
        private static ExpressionForm ExpressionOfWall(out DocumentWorkspace workspace, out XmItem wall, int focused)
        {
            // ConsumptionOfWall leaves a workspace whose active expansion view contains exactly
            // one 计算式 page, and that page must show the wall.
            MaterialSummaryJobsTests.ConsumptionOfWall(out workspace, out wall);
            ExpressionForm expression = Descendants((Control)workspace.ActiveExpansionView).OfType<ExpressionForm>().Single();
            Assert.Same(wall, expression.XmItem);
            // A fresh list owned by the wall replaces whatever lines it had, so every test starts
            // from the same two.
            wall.ExpInfo = new ElementList<ExpLine>(wall);
            wall.ExpInfo.Add(new ExpLine { Desc = "墙长", Exp = "12+8", IsAdd = true });
            wall.ExpInfo.Add(new ExpLine { Desc = "扣门", Exp = "-2.1", IsAdd = true });
            // The page is refreshed so its tree shows the two new lines, and a node index matches
            // a line index.
            expression.RefreshData();
            // Commands act on the focused node; -1 leaves focus as the refresh left it.
            if (focused >= 0)
                expression.OperatingTreeList.FocusedNode = expression.OperatingTreeList.Nodes[focused];
            return expression;
        }

        private static string[] Lines(XmItem wall)
        {
            // An empty line becomes "/", which is how the asserts spot added lines.
            return wall.ExpInfo.Select(line => line.Desc + "/" + line.Exp).ToArray();
        }

        [Fact]
        public void Append_PutsAnEmptyCountedLineAtTheEnd_UndoTakesItOut()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ExpressionForm expression = ExpressionOfWall(out workspace, out wall, 0);
            try
            {
                Assert.True(expression.InvokeAction("计算式.追加"));

                Assert.Equal(new[] { "墙长/12+8", "扣门/-2.1", "/" }, Lines(wall));
                // The appended line is counted (IsAdd), like the two given ones.
                Assert.True(wall.ExpInfo[2].IsAdd);
                Assert.Equal(3, expression.OperatingTreeList.Nodes.Count);
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { "墙长/12+8", "扣门/-2.1" }, Lines(wall));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void Insert_PutsAnEmptyLineBeforeTheFocusedOne()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ExpressionForm expression = ExpressionOfWall(out workspace, out wall, 1);
            try
            {
                Assert.True(expression.InvokeAction("计算式.插入"));

                // With the second line focused, the empty line lands between the two.
                Assert.Equal(new[] { "墙长/12+8", "/", "扣门/-2.1" }, Lines(wall));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void Delete_TakesTheFocusedLineOut_UndoPutsItBackInItsPlace()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ExpressionForm expression = ExpressionOfWall(out workspace, out wall, 0);
            try
            {
                Assert.True(expression.InvokeAction("计算式.删除"));

                Assert.Equal(new[] { "扣门/-2.1" }, Lines(wall));
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { "墙长/12+8", "扣门/-2.1" }, Lines(wall));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void CopyThenPaste_PutsACopyOfTheCopiedLineBeforeTheFocusedOne()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ExpressionForm expression = ExpressionOfWall(out workspace, out wall, 0);
            try
            {
                Assert.True(expression.InvokeAction("计算式.复制"));
                // Copy puts the focused line on the clipboard as description, tab, formula, and
                // adds no line.
                Assert.Equal("墙长\t12+8", Clipboard.GetText());
                Assert.Equal(2, wall.ExpInfo.Count);

                // Focus moves to 扣门, so the paste goes before it and after the copied line.
                expression.OperatingTreeList.FocusedNode = expression.OperatingTreeList.Nodes[1];
                Assert.True(expression.InvokeAction("计算式.粘贴"));

                Assert.Equal(new[] { "墙长/12+8", "墙长/12+8", "扣门/-2.1" }, Lines(wall));
                // The pasted line is a new object with equal text, not the copied line itself.
                Assert.NotSame(wall.ExpInfo[0], wall.ExpInfo[1]);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void AppendDrawingFormula_AddsTheAnsweredFormulaAsADrawingLine()
        {
            DocumentWorkspace workspace;
            XmItem wall;
            ExpressionForm expression = ExpressionOfWall(out workspace, out wall, -1);
            try
            {
                using (var timer = new Timer { Interval = 50 })
                {
                    // The input box is answered with the drawing formula whenever a tick finds it
                    // visible; ticks after it closes find none and return.
                    timer.Tick += (sender, e) =>
                    {
                        InputBoxFrm box = Application.OpenForms.OfType<InputBoxFrm>().FirstOrDefault(f => f.Visible);
                        if (box == null) return;
                        box.Controls.OfType<TextBox>().Single().Text = "3.6*2.8";
                        box.Controls.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                    };
                    timer.Start();
                    Assert.True(expression.InvokeAction("计算式.追加图形计算式"));
                }

                // The answered formula is appended after the two lines, under the description
                // 图形计算式.
                Assert.Equal(new[] { "墙长/12+8", "扣门/-2.1", "图形计算式/3.6*2.8" }, Lines(wall));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
