/*
 * Drives the fee adjustment form through the running application. Each form test builds a
 * calculated project with one brick wall priced by a single cement line, opens the form from the
 * main menu, and works its trees and buttons as a user would. Message boxes raised by the OK
 * button are modal and would block the test, so a WinForms timer that ticks inside their message
 * loop finds each box and presses its OK. Two tests first save a copy of the project with the
 * cement price doubled and import it as the check file. Each test that opens the form closes the
 * form and the project view in finally, so the next test finds neither open.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.费用项调整;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The fee adjustment form (工具 > 费用项调整, AdjustForm) run as the program runs it: the command
    /// opens it on the project, its 清单核对 page lists the project's bill items, a user ticks one and
    /// types its target unit price, and 确定 (answered OK) brings the item to that price.
    /// </summary>
    public class FeeItemAdjustmentTests
    {
        /// <summary>
        /// A project made by 新建工程 whose sub-item work 分项1 holds a wall priced by its cement line (0.31 t at 450),
        /// calculated.
        /// </summary>
        private static DocumentWorkspace NewProjectWithWall(out XmItem wall)
        {
            // The shared helper hands back the unit catalog, and the work catalog 分项1 is added
            // under it.
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            GcCatalog work = unit.Add();
            work.Name = "分项1";
            // The tests find the form's row for this item by the bill code set here.
            wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", DW = "t", LB = "材料", SL = 0.31, DJ = 450 });
            work.XmItems.Add(wall);
            // Calculating before returning gives wall.DJ its unit price, which the form shows as
            // the starting target when no check file is loaded.
            workspace.Calcer.CalcProject(true);
            return workspace;
        }

        [Fact]
        public void ToolsCommand_OpensTheForm_TheTickedBillItemTakesTheTargetPriceOnOk()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = NewProjectWithWall(out wall);
            try
            {
                // Cleared here so that the Dirty assertion at the end shows the OK button marked
                // the project changed.
                workspace.Document.DirtyFlags.Dirty = false;
                MainMenu.Click(app, "费用项调整ToolStripMenuItem");
                // Single over the visible forms fails if the command opened no form or more than
                // one.
                AdjustForm form = Application.OpenForms.OfType<AdjustForm>().Single(f => f.Visible);
                // Lets pending window messages run so the pages are filled before the tree is
                // read.
                Application.DoEvents();

                var tree = form.GetQDUserControl(workspace).tlQDHD;
                // Single fails if the bill item is missing from the list or listed twice.
                TreeListNode row = tree.GetNodeList().Single(n => (string)n.GetValue(FcConstants.Column_TBBH) == "010401003001");
                // Without a check file the target starts at the item's own unit price.
                Assert.Equal("实心砖墙", row.GetValue(FcConstants.Column_TBMC));
                Assert.Equal(wall.DJ, (double)row.GetValue(FcConstants.Column_KZJDJ), 6);
                // 279 is written as a double because the test reads the cell back with a (double)
                // unboxing cast.
                row.SetValue(FcConstants.Column_Chose, true);
                row.SetValue(FcConstants.Column_KZJDJ, 279.0);

                // Holds the title of each message box answered, so the test can count the prompts
                // that OK raised.
                var asked = new System.Collections.Generic.List<string>();
                using (var timer = new Timer { Interval = 50 })
                {
                    // PerformClick on btnOK does not return while a modal box is shown, but timer
                    // ticks still run in that box's message loop. The handler finds the visible
                    // MessageBoxForm by its type name and presses its OK button.
                    timer.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        Button ok = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                        // A tick that comes before a box or its button exists does nothing and
                        // waits 50 ms for the next one.
                        if (ok == null) return;
                        asked.Add(box.Text);
                        ok.PerformClick();
                    };
                    // The timer starts before the click because the click blocks until every box
                    // it raises is closed; disposing it at the end of the using stops further
                    // ticks.
                    timer.Start();
                    ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
                }

                // Exactly one prompt, titled 提示, is expected; no box or a second box fails here.
                Assert.Equal(new[] { "提示" }, asked);
                // The item's line prices are scaled by one factor (450 → 900), its unit price is the target.
                Assert.Equal(900, ((HLItem)wall.HLItems[0]).DJ, 6);
                Assert.Equal(279, wall.DJ, 6);
                Assert.True(workspace.Document.DirtyFlags.Dirty);
                Assert.False(form.Visible);
            }
            finally
            {
                // Run in finally so a failed assertion does not leave the form or the view open
                // for later tests.
                AdjustForm.CloseInstance();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        /// <summary>
        /// The same OK flow as the first test, but the target comes from the imported check file
        /// instead of being typed in.
        /// </summary>
        [Fact]
        public void ImportedCheckFile_GivesTheTargetPrice_TheTickedBillItemTakesItOnOk()
        {
            string saved, checkFile;
            XmItem wall;
            DocumentWorkspace workspace = WithImportedCheckFile(out wall, out saved, out checkFile);
            try
            {
                AdjustForm form = Application.OpenForms.OfType<AdjustForm>().Single(f => f.Visible);
                var tree = form.GetQDUserControl(workspace).tlQDHD;
                TreeListNode row = tree.GetNodeList().Single(n => (string)n.GetValue(FcConstants.Column_TBBH) == "010401003001");
                // 279 is the wall price calculated in the check project; nothing is typed into the
                // cell.
                Assert.Equal(279, (double)row.GetValue(FcConstants.Column_KZJDJ), 6);
                row.SetValue(FcConstants.Column_Chose, true);
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        Button ok = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                        // Boxes are answered but not recorded; only the resulting price is
                        // checked.
                        if (ok != null) ok.PerformClick();
                    };
                    timer.Start();
                    ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
                }

                Assert.Equal(279, wall.DJ, 6);
            }
            finally
            {
                AdjustForm.CloseInstance();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
                // Both temporary files made by the setup helper are removed even when an assertion
                // fails.
                System.IO.File.Delete(saved);
                System.IO.File.Delete(checkFile);
            }
        }

        /// <summary>
        /// Works the 其他费 page's context menu: its collapse and expand items act on that page's
        /// tree, and 定位 jumps to the fee item in the project.
        /// </summary>
        [Fact]
        public void OtherFeePage_RowMenu_CollapsesAndExpandsItsOwnTree_AndLocatesTheFocusedFeeItem()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = NewProjectWithWall(out wall);
            try
            {
                MainMenu.Click(app, "费用项调整ToolStripMenuItem");
                AdjustForm form = Application.OpenForms.OfType<AdjustForm>().Single(f => f.Visible);
                var pages = (TabControl)form.Controls.Find("tabControlPages", true).Single();
                pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Text == "其他费");
                // Lets the newly selected page build its tree before its nodes are read.
                Application.DoEvents();

                var tree = form.GetQTFUserControl(workspace).tlQTF;
                TreeListNode root = tree.Nodes[0], table = root.Nodes[0];
                ToolStripItemCollection menu = tree.ContextMenuStrip.Items;
                ToolStripMenuItem collapse = (ToolStripMenuItem)menu["miCollapse"], expand = (ToolStripMenuItem)menu["miExpand"];
                // Collapse all closes the root. Expand DWGC then opens both the root and its first
                // child, and collapse DWGC closes only the child and leaves the root open.
                collapse.DropDownItems["miCollapseAll"].PerformClick();
                Assert.False(root.Expanded);
                expand.DropDownItems["miExpandDWGC"].PerformClick();
                Assert.True(root.Expanded);
                Assert.True(table.Expanded);
                collapse.DropDownItems["miCollapseDWGC"].PerformClick();
                Assert.True(root.Expanded);
                Assert.False(table.Expanded);

                // 定位 goes to the focused row's fee item in the project.
                TreeListNode leaf = table.Nodes[0];
                // miFocus acts on the focused node, so the leaf must be focused first.
                tree.FocusedNode = leaf;
                menu["miFocus"].PerformClick();
                // Locating pushes onto the workspace's backward stack. Its last entry must be the
                // Value1 held in the leaf's Tag, and the document becomes the active catalog.
                Element located = workspace.Locations.BackwardStack.Last().Element;
                Assert.Same(((RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审.FyItemCompareResult)leaf.Tag).Value1, located);
                Assert.Same(workspace.Document, workspace.ActiveCatalog);
            }
            finally
            {
                AdjustForm.CloseInstance();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void DifferenceDocument_ListsTheBillItemWhosePriceDiffersFromTheCheckFile()
        {
            string saved, checkFile;
            XmItem wall;
            DocumentWorkspace workspace = WithImportedCheckFile(out wall, out saved, out checkFile);
            // The report takes the saved project's name with a .txt extension, so finally can
            // delete it by that name.
            string report = System.IO.Path.ChangeExtension(saved, ".txt");
            try
            {
                AdjustForm form = Application.OpenForms.OfType<AdjustForm>().Single(f => f.Visible);
                var import = (ToolStrip)form.Controls.Find("toolStrip1", true).Single();
                // Cleared so the Dirty assertion after the report is written has something to
                // prove.
                workspace.Document.DirtyFlags.Dirty = false;
                using (MainWindowTests.AnswerFileDialog(report))
                    import.Items["toolStripButtonKSFX"].PerformClick();

                string[] lines = System.IO.File.ReadAllLines(report);
                Assert.Equal("差异修改文档", lines[0]);
                // Under the [清单核对] heading each differing bill item is a tab-separated line that
                // starts with its code and name. The next heading follows one row, so only the
                // wall is listed.
                int bills = System.Array.IndexOf(lines, "[清单核对]");
                Assert.StartsWith("010401003001\t实心砖墙\t", lines[bills + 1]);
                Assert.Equal("[总价措施费]", lines[bills + 2]);
                // The summary is mended before the document is written: the project is changed.
                Assert.True(workspace.Document.DirtyFlags.Dirty);
            }
            finally
            {
                AdjustForm.CloseInstance();
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
                System.IO.File.Delete(saved);
                System.IO.File.Delete(checkFile);
                System.IO.File.Delete(report);
            }
        }

        [Fact]
        public void CatalogNames_WithBracketsOrDots_AreComparedAsPlainText()
        {
            // Bracketed and plain names are expected to differ, yet 1.5层 matches 1.5.
            Assert.False(RaldaZa.QD2013.QdViewShare.费用项调整.Base.CompareMethods.EqualName("土方1", "土方(1)"));
            Assert.False(RaldaZa.QD2013.QdViewShare.费用项调整.Base.CompareMethods.EqualName("墙体", "墙体("));
            Assert.True(RaldaZa.QD2013.QdViewShare.费用项调整.Base.CompareMethods.EqualName("1.5层", "1.5"));
        }

        /// <summary>
        /// A project with the wall, 工具.费用项调整 opened on it and, imported, a check file of the same project with the
        /// wall at 279 (its cement at 900).
        /// </summary>
        static DocumentWorkspace WithImportedCheckFile(out XmItem wall, out string saved, out string checkFile)
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // A GUID in the name keeps runs from sharing or overwriting each other's files.
            saved = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-check-" + System.Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            checkFile = System.IO.Path.ChangeExtension(saved, ".kzjxml");
            XmItem checkWall;
            DocumentWorkspace check = NewProjectWithWall(out checkWall);
            ((HLItem)checkWall.HLItems[0]).DJ = 900;
            check.Calcer.CalcProject(true);
            using (MainWindowTests.AnswerFileDialog(saved))
                Assert.True(check.DoSave(false));
            ProjectFileJobsTests.CloseView(app, check);
            // The check file is a byte copy of the saved project under the .kzjxml extension used
            // for the import dialog.
            System.IO.File.Copy(saved, checkFile);
            // The project under test keeps its cement at 450, so its own price differs from the
            // check file's.
            DocumentWorkspace workspace = NewProjectWithWall(out wall);
            MainMenu.Click(app, "费用项调整ToolStripMenuItem");
            AdjustForm form = Application.OpenForms.OfType<AdjustForm>().Single(f => f.Visible);
            Application.DoEvents();
            var import = (ToolStrip)form.Controls.Find("toolStrip1", true).Single();
            // The KZJWJ button's open dialog is answered with the check file. The form is left
            // open, and the caller must close it.
            using (MainWindowTests.AnswerFileDialog(checkFile))
                import.Items["toolStripButtonKZJWJ"].PerformClick();
            return workspace;
        }
    }
}
