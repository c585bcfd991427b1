/*
 * Exercises bill-quantity windows by building a shown project around a wall bill with helpers from
 * the other test classes, adding the items each window needs, and then driving the window through
 * its named controls. The asserts then read the model objects the window changed. Modal message
 * boxes are answered by a UI timer that clicks OK, and modal dialogs are answered through
 * DialogJobsTests.RunAnswered. Every test but the last closes its project view in a finally block,
 * so a failed assert does not leave a view open for later tests.
 */
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量.Forms;
using RaldaZa.QD2013.工程量.右键菜单窗体;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The bill-quantity (工程量) windows that no command opens yet, opened directly on a project made by 新建工程 and
    /// answered as a user would.
    /// </summary>
    public class BillQuantityWindowsTests
    {
        /// <summary>
        /// Searches all nested controls, not just direct children. Single throws when the name
        /// matches no control or more than one, so a renamed or duplicated control fails the test
        /// instead of driving the wrong one. The cast throws if the control has another type.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Flattens the tree depth first, with each node before its descendants. For a root A with
        /// children B and C, where B holds D, it yields A, B, D, C.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(AllNodes(node.Nodes)));
        }

        [Fact]
        public void FivePoleForm_ShowsTheProjectsRate_SetMarksTheTickedItemsWithTheTypedRate()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            var ration = new XmItem { BH = "A1-1", MC = "砌砖", DW = "m3", SL = 1 };
            wall.XmItems.Add(ration);
            // Set before Init so the form reads 0.03 on opening; the next assert expects it shown
            // as a percentage, "3.00".
            workspace.Document.FivePoleFl = 0.03;
            try
            {
                using (var form = new 五支杆窗体 { WorkSpace = workspace })
                {
                    // Init gets the unit catalog that holds the wall, so the wall and its ration
                    // are among the listed items.
                    form.Init(CatalogCommandsTests.Find(workspace, "单位1"));
                    form.Show();
                    Assert.Contains("3.00", Find<TextBox>(form, "txtRate").Text);

                    Find<CheckBox>(form, "chkAll").Checked = true;
                    // The rate is typed as a percentage: "5" is expected to end up stored as 0.05.
                    Find<TextBox>(form, "txtRate").Text = "5";
                    Find<Button>(form, "btnSet").PerformClick();

                    // Set either disposes or hides the form, so both outcomes are accepted.
                    Assert.True(form.IsDisposed || !form.Visible);
                    Assert.Contains(form.mtlist, m => m.GetElement == wall);
                }

                // Both the ticked bill and the ration under it get the flag, so setting a bill
                // carries down to its children.
                Assert.True(wall.设置五支杆分类 && ration.设置五支杆分类);
                Assert.Equal(0.05, wall.FivePoleFl, 6);
                Assert.Equal(0.05, ration.FivePoleFl, 6);
                // Besides the items, the document's own rate takes the typed value.
                Assert.Equal(0.05, workspace.Document.FivePoleFl.Value, 6);
                Assert.True(workspace.CheckEdit.OpenCheck);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void BillMenuCopyRationsToSameBills_TheTickedBillsRationsGoToItsLikeBillsInTheTickedCatalog_UndoTakesThemOut()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            wall.XmItems.Add(new XmItem { BH = "A1-1", MC = "砌砖", DW = "m3", SL = 1 });
            // Both bills share the wall's name but differ in code; only sameWall is expected to
            // receive the copy, and otherWall none.
            var sameWall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 5 };
            var otherWall = new XmItem { BH = "010401003002", MC = "实心砖墙", SL = 7 };
            GcCatalog section = CatalogCommandsTests.Find(workspace, "分项1");
            section.XmItems.Add(sameWall);
            section.XmItems.Add(otherWall);
            try
            {
                // Set before Init so the view lists this section's bills.
                workspace.ActiveCatalog = section;
                using (var view = new RaldaZa.QD2013.BillQuantity.BillQuantityForm())
                {
                    view.Init(workspace);
                    // The context menu item is found by its caption; Single fails if the caption
                    // is missing or appears twice.
                    ToolStripItem menu = Find<cxTreeList>(view, "tlItems").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "复制定额于相同清单");
                    // Filled inside the dialog callback and asserted after it returns, so the
                    // dialog is closed before any assert can throw.
                    object[] listed = null;
                    bool childrenTicked = false;
                    DialogJobsTests.RunAnswered<复制定额于相同清单窗体>(() => menu.PerformClick(), form =>
                    {
                        var bills = Find<cxTreeList>(form, "tlXmList");
                        // Only the wall is expected here, as it is the only bill with a ration to
                        // copy.
                        listed = bills.GetAllNodes().Select(node => node.Tag).ToArray();
                        bills.GetAllNodes()[0].Checked = true;
                        var catalogs = Find<System.Windows.Forms.TreeView>(form, "tvCatalogs1");
                        TreeNode unit = AllNodes(catalogs.Nodes).Single(n => n.Text == "单位1");
                        unit.Checked = true;
                        // The check requires at least one child, so an empty Nodes collection
                        // cannot pass through All on an empty sequence.
                        childrenTicked = unit.Nodes.Count > 0 && unit.Nodes.Cast<TreeNode>().All(n => n.Checked);

                        Find<Button>(form, "btnUse").PerformClick();
                        // Closing after Use ends the modal dialog so RunAnswered can return.
                        form.Close();
                    });
                    Assert.Equal(new object[] { wall }, listed);
                    Assert.True(childrenTicked);
                }

                Assert.Equal(new[] { "A1-1" }, sameWall.XmItems.Select(x => x.BH));
                // The copied ration is a separate object, not the wall's own instance shared by
                // both bills.
                Assert.NotSame(wall.XmItems[0], sameWall.XmItems[0]);
                Assert.Empty(otherWall.XmItems);
                // Copying leaves the source bill's single ration in place.
                Assert.Single(wall.XmItems);
                // Undo runs through the command runner, which reports whether the command ran.
                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Empty(sameWall.XmItems);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void PrecastComponentForm_ListsTheKindsWithTheirParts_DeleteTakesOutTheChosenKindOnceConfirmed()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            // Node text is expected to be the name followed by the model number, so "柱" with "1"
            // gives "柱1"; each kind's child nodes are tagged with its parts' type code.
            var column = new XmItem { MC = "柱", ModelNumber = "1", ModelType_Type_Child = "YZZ" };
            column.Fxgcs.Add(new Fxgc { Name = "预制柱", ModelNumber = "1", ModelType_Type_Child = "YZZ" });
            var beam = new XmItem { MC = "梁", ModelNumber = "2", ModelType_Type_Child = "YZL" };
            beam.Fxgcs.Add(new Fxgc { Name = "预制梁", ModelNumber = "2", ModelType_Type_Child = "YZL" });
            wall.XmItems.Add(column);
            wall.XmItems.Add(beam);
            var messages = new System.Collections.Generic.List<string>();
            // Collects workspace messages so the test can check that the delete posted
            // "RecordHistory".
            workspace.AcceptMessage += (sender, e) => messages.Add(e.Message);
            try
            {
                using (var form = new 预制构件设置窗体 { XmItem = wall, Workspace = workspace })
                {
                    form.Init();
                    form.Show();
                    var tree = Find<System.Windows.Forms.TreeView>(form, "treeView1");
                    Assert.Equal(new[] { "柱1", "梁2" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(new object[] { "YZZ" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Tag));
                    // Delete acts on the selected node, so the column kind is picked first.
                    tree.SelectedNode = tree.Nodes[0];

                    // The delete shows a modal message box, and the click blocks until it closes.
                    // This Windows Forms timer ticks on the UI thread inside that modal loop,
                    // finds a visible MessageBoxForm and presses its OK button. Ticks that find no
                    // box do nothing, and disposing the timer stops it.
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                            Button ok = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                            if (ok != null)
                                ok.PerformClick();
                        };
                        timer.Start();
                        Find<Button>(form, "button1").PerformClick();
                    }
                }

                // Only the beam is left under the wall once the confirmed delete has removed the
                // column.
                Assert.Equal(new[] { beam }, wall.XmItems.ToArray());
                Assert.Contains("RecordHistory", messages);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void BillMenuCheckBills_TickedEmptyUnitCheck_ListsTheProjectsBillsWithoutAUnitOnly()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            // A unit of a single space is expected to count as having no unit.
            var noUnit = new XmItem { BH = "010401003002", MC = "实心砖墙", DW = " ", SL = 7 };
            var withUnit = new XmItem { BH = "010101001001", MC = "平整场地", DW = "m2", SL = 100 };
            GcCatalog section = CatalogCommandsTests.Find(workspace, "分项1");
            section.XmItems.Add(noUnit);
            section.XmItems.Add(withUnit);
            try
            {
                workspace.ActiveCatalog = section;
                using (var view = new RaldaZa.QD2013.BillQuantity.BillQuantityForm())
                {
                    view.Init(workspace);
                    Find<cxTreeList>(view, "tlItems").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "清单检查").PerformClick();
                    // The check window opens modeless, so it is picked up from the open forms;
                    // Single fails if none or more than one is open.
                    清单检查 form = Application.OpenForms.OfType<清单检查>().Single();
                    try
                    {
                        Find<CheckBox>(form, "checkBoxDW").Checked = true;
                        Find<Button>(form, "button1").PerformClick();

                        // Tags are compared by reference, so a copy of a bill in the list would
                        // not count.
                        object[] listed = Find<cxTreeList>(form, "tlXmList").GetAllNodes().Select(node => node.Tag).ToArray();
                        Assert.Contains(listed, row => ReferenceEquals(row, noUnit));
                        Assert.DoesNotContain(listed, row => ReferenceEquals(row, withUnit));
                    }
                    finally
                    {
                        // Closed in finally so a failed assert does not leave the window open for
                        // later tests.
                        form.Close();
                    }
                }
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void MainItemMarkForm_DeleteMarker_TakesTheMarkerOutOfTheMainItemsNamesOnTheBillPageOnly()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            wall.名称 = "主实心砖墙";
            // Only the wall is a main item. The other bill carries the same "主" prefix, but its
            // name is expected to stay unchanged.
            wall.主要项目 = true;
            var other = new XmItem { BH = "010101001001", MC = "平整场地", 名称 = "主平整场地", SL = 100 };
            GcCatalog section = CatalogCommandsTests.Find(workspace, "分项1");
            section.XmItems.Add(other);
            try
            {
                workspace.ActiveCatalog = section;
                // The bill page must be the active tab for the marker to be removed.
                ProjectPagesTests.ClickTab<object>(workspace, "分部分项");
                using (var form = new 批量设置主要项目主要材料名称标识窗体 { 工作空间 = new 标识工作空间(workspace) })
                {
                    form.Show();
                    Assert.True(Find<RadioButton>(form, "rb本工程").Checked);
                    Find<CheckBox>(form, "cbZyXmForCs").Checked = true;
                    Find<ComboBox>(form, "comboBox1").Text = "主";
                    Find<Button>(form, "button3").PerformClick();

                    // The form reports each renamed item by its new name.
                    Assert.Equal(new[] { "实心砖墙" }, form.工作空间.Messages);
                }

                Assert.Equal("实心砖墙", wall.名称);
                Assert.Equal("主平整场地", other.名称);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void AutoFeeCatalogsForm_OnShowTakesTheCatalogsSafetyFeeAsItsControlPrice_CancelKeepsIt()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            // The catalog is cast to Fxgc because its fee list and settings are set up below.
            var section = (Fxgc)CatalogCommandsTests.Find(workspace, "分项1");
            // The form needs an Id to tie the setting to its catalog, so one is given if the
            // project left it null.
            if (section.Id == null)
                section.Id = "section-1";
            section.FyItems = new FyList(section);
            // The fee's rate code matches the setting's Bl, which is how the form finds the 1200
            // to take as the control price.
            section.FyItems.Add(new FyItem { BL = "aqwmsgf", HJ = 1200 });
            var setting = new RaldaZa.QD2013.Model.控制价.YhCsKzj { Bl = "aqwmsgf" };
            section.YhCsKzjs.Add(setting);
            try
            {
                using (var form = new RaldaZa.QD2013.MeasuresFee.Forms.SetAutoFlCatalogsFrm(workspace))
                {
                    form.Show();
                    // The form fills in the control price, scope and distribution as it is shown,
                    // before any button is pressed.
                    Assert.Equal(1200, setting.Kzj, 6);
                    Assert.Equal(RaldaZa.QD2013.Model.控制价.YhcsJSFW.分部, setting.KZJJSFW);
                    Assert.Equal(RaldaZa.QD2013.Model.控制价.YhS.YhDfffBl.清单注释, setting.DFFF);

                    Find<Button>(form, "btnCancel").PerformClick();
                    Assert.True(form.IsDisposed || !form.Visible);
                }
                // Cancel does not undo what showing the form already wrote.
                Assert.Equal(1200, setting.Kzj, 6);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// 确定 with the main catalog tree holding an unticked catalog that has sub-catalogs before a ticked one: the
        /// ticked one still gets its 自动计算 choice and the form closes.
        /// </summary>
        [Fact]
        public void AutoFeeCatalogsForm_OkSavesTheTickedCatalogsAfterAnUntickedParent_AndCloses()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            var section = CatalogCommandsTests.Find(workspace, "分项1");
            // The ticked tree node refers to the catalog by this Id, so it must not be null.
            if (section.Id == null)
                section.Id = "section-1";
            var setting = new RaldaZa.QD2013.Model.控制价.YhCsKzj { Bl = "ZDSGFZJF" };
            section.YhCsKzjs.Add(setting);
            var tree = new cxTreeList();
            // The form looks for the main tree inside a control named with this dock panel id, so
            // a bare tree list is placed in such a panel.
            workspace.Controls.Add(new Panel { Name = RaldaZa.QD2013.MeasuresFee.Forms.WorkspaceLayout.MAIN_TREELIST_DOCKPANEL_ID, Controls = { tree } });
            // NodeData is a private nested type, so it is fetched by reflection. The tick function
            // builds one through its non-public constructor and sets AllowAutoFl on it.
            System.Type dataType = typeof(RaldaZa.QD2013.MeasuresFee.Forms.SetAutoFlCatalogsFrm).GetNestedType("NodeData", System.Reflection.BindingFlags.NonPublic);
            System.Func<bool, object> tick = allow =>
            {
                object data = System.Activator.CreateInstance(dataType, true);
                dataType.GetProperty("AllowAutoFl").SetValue(data, allow);
                return data;
            };
            // An unticked parent with one unticked child comes first, so the save has to walk past
            // a node that has sub-nodes before it reaches the ticked one.
            DevExpress.XtraTreeList.Nodes.TreeListNode unticked = tree.AppendNode(null, null);
            unticked.SetValue("colAllowAutoFl", tick(false));
            tree.AppendNode(null, unticked).SetValue("colAllowAutoFl", tick(false));
            DevExpress.XtraTreeList.Nodes.TreeListNode ticked = tree.AppendNode(null, null);
            ticked.SetValue("colAllowAutoFl", tick(true));
            // The ticked node is bound to the section through its Id, which is how the saved
            // choice reaches this setting.
            ticked.SetValue("GcCatalogid", section.Id);
            try
            {
                using (var form = new RaldaZa.QD2013.MeasuresFee.Forms.SetAutoFlCatalogsFrm(workspace))
                {
                    form.Show();
                    Find<Button>(form, "btnOK").PerformClick();
                    Assert.True(form.IsDisposed || !form.Visible);
                }
                // The setting's Bl names the flag, and OK sets ZDSGFZJF on the ticked catalog's
                // setting.
                Assert.True(setting.ZDSGFZJF);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void StagnatedInputForm_ListsTheUnitsItemsWithTheirLines_SetFlagsTheLinesAndMarksTheProjectUnsaved()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            XmItem wall;
            DocumentWorkspace workspace = ProjectPagesTests.ShownProjectWithWall(app, "分项1", out wall);
            // The wall is expected to carry exactly one line, the cement.
            HLItem cement = wall.HLItems.Cast<HLItem>().Single();
            workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "分项1");
            // Cleared first so the final assert proves that Set marked the project modified.
            workspace.IsModified = false;
            try
            {
                using (var form = new JxStagnatedForm { Workspace = workspace })
                {
                    // SelectorInit reports whether the form has items to list; the test needs true
                    // before showing it.
                    Assert.True(form.SelectorInit());
                    form.Show();
                    var rows = form.tlItems.GetNodeList();
                    // Expects the wall first, then its cement line, both read through the
                    // Element|MC column.
                    Assert.Equal(new object[] { "实心砖墙", "水泥" }, rows.Select(n => form.tlItems.GetDisplayText(n, form.tlItems.Columns["Element|MC"])).ToArray());
                    // The line is nested under its item, not listed beside it.
                    Assert.Same(rows[0], rows[1].ParentNode);
                    // A click on the line's check box unticks it, a second click ticks it again.
                    System.Action clickCheck = () =>
                    {
                        // A real mouse press is needed to toggle the box, so the protected
                        // OnMouseDown is invoked by reflection at the centre of the line's Checked
                        // cell.
                        System.Drawing.Rectangle cell = form.tlItems.GetCellBounds(rows[1], form.tlItems.Columns["Checked"]);
                        form.tlItems.GetType().GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(form.tlItems, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
                    };
                    clickCheck();
                    // The line starts ticked, so the first click clears it.
                    Assert.Equal(false, rows[1].GetValue(form.tlItems.Columns["Checked"]));
                    clickCheck();
                    Assert.Equal(true, rows[1].GetValue(form.tlItems.Columns["Checked"]));

                    // Set confirms with a message box, answered by the same timer technique as the
                    // precast test.
                    using (var timer = new Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) =>
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                            Button ok = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                            if (ok != null)
                                ok.PerformClick();
                        };
                        timer.Start();
                        Find<Button>(form, "btnSet").PerformClick();
                    }
                    Assert.True(form.IsDisposed || !form.Visible);
                }

                // The flagged line's Jxjzf becomes "1".
                Assert.Equal("1", cement.Jxjzf);
                Assert.True(workspace.IsModified);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        [Fact]
        public void CatalogWizard_AKindChosen_ShowsItsSingleProjectTree_WithTheKindsExtraSubItemWork()
        {
            // This test builds its own workspace without the shown app, so no view needs closing
            // afterwards.
            var workspace = CatalogCommandsTests.NewWorkspace();
            using (var form = new 生成目录向导窗体 { Workspace = workspace, XmList = new XmList(), XmListType = XmListType.新建项目 })
            {
                form.Show();
                form.Init();
                // The kind editor is a private repository item, so it is read by reflection. A
                // standalone editor gets its settings through Assign, and choosing an item on that
                // editor is expected to rebuild the form's tree, as the asserts below show.
                var kind = (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)typeof(生成目录向导窗体)
                    .GetField("cmbKind", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                var editor = new DevExpress.XtraEditors.ComboBoxEdit();
                editor.Properties.Assign(kind);
                editor.SelectedItem = "变配电工程";

                // The chosen kind's project is expected as the last root node.
                TreeNode root = Find<TreeView>(form, "treeView1").Nodes.Cast<TreeNode>().Last();
                // Each node's Tag holds an XmItemPlus whose item points back to its catalog; for
                // the root, that catalog is the new project document.
                var project = (Document)((XmItemPlus)root.Tag).XmItem.GcCatalog;
                GcCatalog single = project.Catalogs.Single();
                Assert.Equal("变配电工程", single.Name);
                GcCatalog unit = single.Catalogs.Single();
                Assert.Equal(new[] { "分项工程", "第一个分项工程" }, unit.Catalogs.Select(c => c.Name));
                Assert.Equal("4-8-3-0", unit.Catalogs[1].Bh);
                // The root's first child stands for the single project catalog.
                Assert.Same(single, ((XmItemPlus)root.Nodes[0].Tag).XmItem.GcCatalog);

                // Another kind chosen: its tree takes the place of the first kind's, with its own sub-item work.
                TreeView levels = Find<TreeView>(form, "treeView1");
                // Counted before the second choice so the next assert shows the new tree replaced
                // the old one instead of being added beside it.
                int roots = levels.Nodes.Count;
                editor.SelectedItem = "输电线路工程";
                TreeNode other = levels.Nodes.Cast<TreeNode>().Last();
                Assert.Equal(roots, levels.Nodes.Count);
                Assert.Equal("输电线路工程", ((Document)((XmItemPlus)other.Tag).XmItem.GcCatalog).Catalogs.Single().Name);
                // The second kind's unit holds a single node.
                Assert.Single(other.Nodes[0].Nodes.Cast<TreeNode>());
            }
        }
    }
}
