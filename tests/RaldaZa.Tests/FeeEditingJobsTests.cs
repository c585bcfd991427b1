/*
 * Runs fee-editing commands by name against fee views built in memory, then checks the fee rows,
 * their worked-out values, the saved file and the undo history. Each view pairs a fee table with a
 * cxTreeList whose nodes mirror the rows. Commands run either through WorkspaceActionFactory and
 * PerformAction or through the view's InvokeAction. AppStart.Init is called before documents or
 * actions are made. Commands that open modal boxes are answered by a WinForms Timer whose Tick
 * handler finds the box and clicks or closes it, because ticks keep firing inside the modal
 * message loop. Tests that change Global settings or write temporary documents undo or delete them
 * in finally blocks.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.QD2013;
using RaldaZa.UIControl;
using Xunit;
using 费用编辑.Actions;
using 费用编辑.Forms;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The fee-editing commands run from the fee views through the workspace's runner, the fee tables worked out (FyTable.DoCalcEx) and the formula evaluator as its callers use it.
    /// </summary>
    public class FeeEditingJobsTests
    {
        /// <summary>
        /// A fee view over the catalog's 造价汇总 table (made as the program makes it) with an empty
        /// item list and a tree list showing no nodes yet.
        /// </summary>
        internal static BaseFeeFormExpansion NewZjhzView()
        {
            // The table comes from a fresh FyTableList and gets an empty FyList bound to it, so
            // the view starts with no rows. The tree gets one XMBH column, and no Workspace is
            // set, so Run supplies the workspace.
            var table = new FyTableList().FindOrCreateTable(FyTableType.FyZjhz);
            table.FyItems = new FyList(table);
            var tree = new cxTreeList();
            tree.AddColumn("项目编号", "XMBH", 80, false);
            return new BaseFeeFormExpansion { FyTable = table, OperatingTreeList = tree };
        }

        /// <summary>
        /// The command found by its name as the program finds it, to run on the given fee view.
        /// </summary>
        internal static IHistoryMemento Run(string command, BaseFeeFormExpansion view)
        {
            // AppStart.Init runs before the factory is asked for the action. NewAction takes the
            // command name and 0.
            AppStart.Init(null);
            // The cast throws if the name yields an action of another kind. A name that yields
            // null passes the cast and is caught by NotNull below.
            var action = (FeeViewAction<IBaseFeeFormExpansion>)new WorkspaceActionFactory().NewAction(command, 0);
            Assert.NotNull(action);
            action.View = view;
            // The action works on the view set just above and on the active document workspace of
            // Global.AppWorkspace. The callers shown ignore the memento it returns.
            return action.PerformAction(Global.AppWorkspace.GetActiveDocumentWorkspace());
        }

        [Fact]
        public void ZjhzInsert_OnANestedNode_InsertsASiblingJustBeforeIt()
        {
            // Builds one top-level parent with two children and focuses the node of the second
            // child, with tree nodes mirroring the rows.
            var view = NewZjhzView();
            FyItem parent = view.FyTable.FyItems.Insert();
            FyItem first = view.FyTable.FyItems.Insert(parent);
            FyItem second = view.FyTable.FyItems.Insert(parent);
            var parentNode = view.OperatingTreeList.AddNode(parent, null);
            view.OperatingTreeList.AddNode(first, parentNode);
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.AddNode(second, parentNode);

            Run("费用编辑.造价汇总_插入", view);

            // The top level still holds only the parent, so the new row went into the parent's
            // list. It sits at index 1, between the two children, just before the focused one.
            Assert.Single(view.FyTable.FyItems);
            Assert.Equal(3, parent.FyItems.Count);
            FyItem inserted = parent.FyItems[1];
            Assert.Same(first, parent.FyItems[0]);
            Assert.Same(second, parent.FyItems[2]);
            Assert.Equal("0", inserted.FindInAttExtention("CJLX"));
            Assert.Same(parent, inserted.Parent);
            Assert.Equal(0, inserted.SortId);
        }

        /// <summary>
        /// Runs the command from the view as its menu item does, answering Yes to the question it asks.
        /// </summary>
        private static bool RunAnsweredYes(BaseFeeFormExpansion view, string command)
        {
            // A WinForms Timer ticks on the UI thread, and the modal message box pumps messages
            // while InvokeAction waits on it. That lets the Tick handler below run inside the
            // modal loop and answer the box. The using disposes the timer once InvokeAction
            // returns.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Boxes are matched by type name and visibility. While none is open, or the
                    // open one has no button labelled Yes, the tick does nothing and the next tick
                    // 50 ms later tries again.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    Button yes = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                    if (yes != null) yes.PerformClick();
                };
                timer.Start();
                // The result is the view's answer from InvokeAction, which comes back only after
                // the box has been answered.
                return view.InvokeAction(command);
            }
        }

        [Fact]
        public void CostSummaryAdd_OnAMaterialRow_GivesTheNewRowACopyOfItsComposition_WhichTheTableWorksOutAndTheFileKeeps()
        {
            // A GUID in the name gives each run its own file in the temp folder, with the
            // Document_Ex extension.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-fee-material-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            AppStart.Init(null);
            // The document is built from the 默认模式 template under SystemData/DataCommon in the
            // test's base directory, after AppStart.Init on the line above.
            Document document = new creator_ZybgGcmb(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex)).Do();
            document.FileName = path;
            // The unit is a catalog two levels below the document, which is why the reload below
            // reaches it as Catalogs[0].Catalogs[0].
            GcCatalog unit = document.Add().Add();
            unit.FyTables = new FyTableList();
            FyTable table = unit.FyTables.FindOrCreateTable(FyTableType.FyZjhz);
            table.FyItems = new FyList(table);
            FyItem direct = table.FyItems.Insert();
            direct.MC = "直接费";
            FyItem material = table.FyItems.Insert();
            material.MC = "材料";
            // The material row gets CJLX 2 and two children: 钢筋 with Xh 1 and Jsjg 400, and 损耗
            // with Xh 2, Jsjg $1 and FLBL 2.
            material.SetPropValue("CJLX", "2");
            FyItem steel = table.FyItems.Insert(material);
            steel.MC = "钢筋";
            steel.Xh = "1";
            steel.Jsjg = "400";
            FyItem loss = table.FyItems.Insert(material);
            loss.MC = "损耗";
            loss.Xh = "2";
            loss.Jsjg = "$1";
            loss.FLBL = "2";
            var tree = new cxTreeList();
            // Unlike NewZjhzView, this view carries a DocumentWorkspace over the document, tied to
            // the global AppWorkspace.
            var view = new BaseFeeFormExpansion { FyTable = table, OperatingTreeList = tree, Workspace = new DocumentWorkspace { Document = document, AppWorkspace = Global.AppWorkspace } };
            tree.AddNode(direct, null);
            // Only the two top-level rows get nodes, and the material row's node is focused, so
            // the command acts on it.
            tree.FocusedNode = tree.AddNode(material, null);
            try
            {
                // 你选择的节点为素材节点，可选择插入该节点 ... is answered Yes.
                Assert.True(RunAnsweredYes(view, "造价汇总_增加"));

                // The added row sits at index 1, before the focused material row, with an empty
                // MC.
                FyItem added = table.FyItems[1];
                Assert.Equal(new[] { "直接费", "", "材料" }, table.FyItems.Select(f => f.MC));
                // The new row keeps CJLX 2 and has children with the same names. NotSame shows
                // those children are copies, not the original objects shared by reference.
                Assert.Equal("2", added.FindInAttExtention("CJLX"));
                Assert.Equal(new[] { "钢筋", "损耗" }, added.FyItems.Select(f => f.MC));
                Assert.NotSame(steel, added.FyItems[0]);
                table.DoCalcEx();
                // Worked out, 钢筋 gives 400. 损耗 refers to $1 with FLBL 2 and gives 8, which is 2
                // percent of 400.
                Assert.Equal(new double[] { 400, 8 }, added.FyItems.Select(f => f.HJ));
                ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(document);
                // The load reads the document back from path, the FileName set above, and finds
                // the copied children and their values kept.
                FyItem opened = DocumentUtils.Load(path).Catalogs[0].Catalogs[0].FyTables.Single().FyItems[1];
                Assert.Equal(new[] { "钢筋", "损耗" }, opened.FyItems.Select(f => f.MC));
                Assert.Equal(new double[] { 400, 8 }, opened.FyItems.Select(f => f.HJ));
            }
            finally
            {
                // Runs whether or not an assertion failed, so the temp document is removed either
                // way.
                File.Delete(path);
            }
        }

        [Fact]
        public void FeeTable_DoCalcEx_WorksTheRowsOutInRowOrder_WhenRowsWithoutACodeStandBetweenCodedOnes()
        {
            var table = new FyTable();
            table.FyItems = new FyList(table);
            // a row a fee command added (no code) between coded rows, and another one after them
            foreach (var row in new[] { new[] { "1", "1", "100" }, new[] { "", "2", "$1" }, new[] { "3", "3", "$2*2" }, new[] { "", "4", "$3" } })
            {
                // Each array holds BH, Xh and Jsjg in that order. Rows 2 and 4 have an empty BH.
                FyItem item = table.FyItems.Insert();
                item.BH = row[0];
                item.Xh = row[1];
                item.Jsjg = row[2];
            }

            table.DoCalcEx();

            // Traced by Xh: row 1 is 100, row 2 takes $1 = 100, row 3 takes $2*2 = 200 and row 4
            // takes $3 = 200. Each row sees the value of the row it refers to, whether or not that
            // row has a code.
            Assert.Equal(new double[] { 100, 100, 200, 200 }, table.FyItems.Select(f => f.HJ));
        }

        [Fact]
        public void FeeTable_DoCalcEx_TakesARowWhoseFormulaDividesByZeroAsNotWorkedOut_AndGoesOn()
        {
            var table = new FyTable();
            table.FyItems = new FyList(table);
            // Xh is set after each insert from the new count, so the rows get Xh 1, 2 and 3.
            foreach (var formula in new[] { "100", "$1%$9", "$1" })
            {
                table.FyItems.Insert().Jsjg = formula;
                table.FyItems.Last().Xh = table.FyItems.Count.ToString();
            }

            table.DoCalcEx();

            // No row has Xh 9. The second row comes out as 0, and the third, referring to row 1,
            // still gets 100, so the calculation carries on past that row.
            Assert.Equal(new double[] { 100, 0, 100 }, table.FyItems.Select(f => f.HJ));
        }

        [Fact]
        public void QtxmXxMbResetFyTable_WithATemplateId_FillsWithoutShowingAnError()
        {
            var table = new FyTable();
            table.FyItems = new FyList(table);
            // The table holds one row named by XmResources.Gclx with BH 00, and under it one child
            // named by XmResources.Dxjh.
            FyItem gclx = table.FyItems.Insert();
            gclx.Name = RaldaZa.QD2013.Data.Resources.XmResources.Gclx;
            gclx.BH = "00";
            gclx.FyItems.Insert().Name = RaldaZa.QD2013.Data.Resources.XmResources.Dxjh;
            // The template holds a single QtxmXxTable with Bl 10 and an empty set of fee tables.
            var mb = new RaldaZa.QD2013.DataCenter.QtxmXxMb { QtxmXxTables = new RaldaZa.QD2013.DataCenter.QtxmXxTables { new RaldaZa.QD2013.DataCenter.QtxmXxTable { Bl = "10", QtxmXxFyTables = new RaldaZa.QD2013.DataCenter.QtxmXxFyTables() } } };
            int boxes = 0;
            bool filled;
            // Unlike the Yes-clicking timers, this one closes and counts every visible message
            // box. A box shown by ResetFyTable then ends its modal loop instead of blocking the
            // call, and still fails the test through the count.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        boxes++;
                        box.Close();
                    }
                };
                timer.Start();
                // The second argument, 10, equals the template table's Bl, and the last argument
                // is 5. The boolean result is kept for the assertion below.
                filled = mb.ResetFyTable(table, "10", null, null, "5");
            }

            Assert.Equal(0, boxes);
            Assert.True(filled);
        }

        /// <summary>
        /// Shows the fee view's tree in a window, puts the pointer over the given node (or below
        /// every node) and runs 费用编辑.删除, found by its name, on the view.
        /// </summary>
        private static void DeleteUnderPointer(BaseFeeFormExpansion view, TreeListNode target)
        {
            var tree = view.OperatingTreeList;
            // A manual start position at 0,0 with a fixed size lets the tree's client coordinates
            // be turned into screen coordinates for the real cursor.
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(400, 300) })
            {
                tree.Dock = DockStyle.Fill;
                form.Controls.Add(tree);
                form.Show();
                // DoEvents lets the shown form lay out, so the tree has its final client size and
                // node rows before hit-testing.
                Application.DoEvents();
                // This default point is two pixels above the tree's bottom edge, and it is used
                // whenever no target is given.
                Point point = new Point(tree.ClientSize.Width / 2, tree.ClientSize.Height - 2);
                // Scans each pixel row from the top at the same x until hit-testing reports the
                // target node. With a null target the loop does not run and the bottom point
                // stays.
                for (int y = 0; target != null && y < tree.ClientSize.Height; y++)
                {
                    if (tree.CalcHitInfo(new Point(point.X, y)).Node == target)
                    {
                        point.Y = y;
                        break;
                    }
                }
                // The real system cursor is moved, because the test expects the delete command to
                // act on the item under the pointer rather than on the focused one.
                Cursor.Position = tree.PointToScreen(point);
                Application.DoEvents();
                FeeEditingJobsTests.Run("费用编辑.删除", view);
                // The tree is taken off the form before the using disposes the form, because
                // disposing a form also disposes the controls it still holds. This keeps the
                // view's tree usable for the next call.
                form.Controls.Remove(tree);
            }
        }

        [Fact]
        public void FeeDelete_DeletesTheItemUnderThePointer_NotTheFocusedOne()
        {
            var view = FeeEditingJobsTests.NewZjhzView();
            FyItem focused = view.FyTable.FyItems.Insert();
            FyItem pointed = view.FyTable.FyItems.Insert();
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.AddNode(focused, null);
            TreeListNode target = view.OperatingTreeList.AddNode(pointed, null);

            DeleteUnderPointer(view, target);

            // Assert.Single returns the only remaining row, and it must be the focused one, so the
            // pointed row was the one deleted.
            Assert.Same(focused, Assert.Single(view.FyTable.FyItems));

            // With the pointer below every node it deletes nothing.
            DeleteUnderPointer(view, null);
            Assert.Same(focused, Assert.Single(view.FyTable.FyItems));
        }

        private static Document SaveAndOpen(DocumentWorkspace workspace, string path)
        {
            ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(workspace.Document);
            // Reloads the saved document from path as a new Document, apart from the objects that
            // were just saved.
            return DocumentUtils.Load(path);
        }

        private static DocumentWorkspace NewProject(string path)
        {
            // Builds on CatalogCommandsTests.NewWorkspace for the path, ties the workspace to the
            // global AppWorkspace and gives the document a GcInfo with PrName 教学楼.
            DocumentWorkspace workspace = CatalogCommandsTests.NewWorkspace(path);
            workspace.AppWorkspace = Global.AppWorkspace;
            workspace.Document.GcInfo = new GcInfo { PrName = "教学楼" };
            return workspace;
        }

        [Fact]
        public void WorkFeatureMoveDown_OfAnItemsFirstFeature_PutsItAfterTheSecond_TheTextFollowsAndTheFileKeepsIt()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            DocumentWorkspace workspace = NewProject(path);
            var item = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            item.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            // Each feature gets Ms 甲, a GC key equal to its own name and the same ParentGC key
            // Root.
            foreach (string name in new[] { "砖品种", "砂浆", "墙厚" })
                item.XmTz.XmTzItems.Add(new XmTzItem { MC = name, Ms = "甲", GC = new KeyValue { Key = name }, ParentGC = new KeyValue { Key = "Root" } });
            CatalogCommandsTests.Find(workspace, "单位1").XmItems.Add(item);
            try
            {
                using (var view = new WorkFeaturesFrm { Workspace = workspace })
                {
                    view.XmItem = item;
                    // The first node tagged with an XmTzItem, 砖品种, is focused.
                    // SetSelectNodes(true) marks it selected for the command.
                    view.TreeList.FocusedNode = view.TreeList.AllNodes().First(node => node.Tag is XmTzItem);
                    view.TreeList.SetSelectNodes(true);

                    Assert.True(view.InvokeAction("工作特征.下移"));

                    // After one move down, 砖品种 and 砂浆 swap places. GetGCTZText lists the name:Ms
                    // pairs in the new order, joined by CRLF, and the second child under the
                    // focused node's parent now shows 砖品种.
                    Assert.Equal(new[] { "砂浆", "砖品种", "墙厚" }, item.XmTz.XmTzItems.Select(f => f.MC));
                    Assert.Equal("砂浆:甲\r\n砖品种:甲\r\n墙厚:甲", item.XmTz.GetGCTZText());
                    Assert.Equal("砖品种", ((XmTzItem)view.TreeList.FocusedNode.ParentNode.Nodes[1].Tag).MC);
                }
                // The view is disposed before the save. In the reopened unit, the first item keeps
                // the new order.
                XmItem opened = CatalogCommandsTests.Find(new DocumentWorkspace { Document = SaveAndOpen(workspace, path) }, "单位1").XmItems[0];
                Assert.Equal(new[] { "砂浆", "砖品种", "墙厚" }, opened.XmTz.XmTzItems.Select(f => f.MC));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CostSummaryInsert_OnAnOpenedProjectsFeeTable_PutsTheRowBeforeTheFocusedOne_WhichTheTableCalculatesAndTheFileKeeps()
        {
            string path = Path.GetTempFileName() + FileExtension.Document_Ex;
            DocumentWorkspace workspace = NewProject(path);
            GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
            unit.FyTables = new FyTableList();
            FyTable table = unit.FyTables.FindOrCreateTable(FyTableType.FyZjhz);
            table.FyItems = new FyList(table);
            FyItem direct = table.FyItems.Insert();
            direct.Xh = "1";
            direct.Jsjg = "1000";
            // The second row has Xh 2 and no Jsjg, and the reload below works it out as 0.
            table.FyItems.Insert().Xh = "2";
            try
            {
                // From here on the test works only on the opened document, and table is rebound to
                // that document's fee table. The insert is therefore checked on objects read back
                // from the file.
                var openedWorkspace = new DocumentWorkspace { Document = SaveAndOpen(workspace, path), AppWorkspace = Global.AppWorkspace };
                table = CatalogCommandsTests.Find(openedWorkspace, "单位1").FyTables.Single();
                var tree = new cxTreeList();
                var view = new BaseFeeFormExpansion { FyTable = table, OperatingTreeList = tree, Workspace = openedWorkspace };
                tree.AddNode(table.FyItems[0], null);
                tree.FocusedNode = tree.AddNode(table.FyItems[1], null);
                using (var timer = new Timer { Interval = 50 })
                {
                    // 是否已当前所选费用为同级费用？ is answered Yes.
                    timer.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        Button yes = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                        if (yes != null) yes.PerformClick();
                    };
                    timer.Start();
                    Assert.True(view.InvokeAction("费用编辑.造价汇总_插入"));
                }

                FyItem inserted = table.FyItems[1];
                // The inserted row has no Xh and sits before the focused row, the one with Xh 2.
                Assert.Equal(new[] { "1", null, "2" }, table.FyItems.Select(f => f.Xh));
                Assert.Equal("0", inserted.FindInAttExtention("CJLX"));
                // Given Xh 3, Jsjg $1 and FLBL 3.5, the row comes to 35, which is 3.5 percent of
                // row 1's 1000.
                inserted.Xh = "3";
                inserted.Jsjg = "$1";
                inserted.FLBL = "3.5";
                table.DoCalcEx();
                Assert.Equal(35, inserted.HJ);
                // After the insert and the direct edits above, the history holds exactly one undo
                // entry.
                Assert.Single(openedWorkspace.History.UndoStack);
                FyTable reopened = CatalogCommandsTests.Find(new DocumentWorkspace { Document = SaveAndOpen(openedWorkspace, path) }, "单位1").FyTables.Single();
                // The HJ values survive the second save: 1000, 35, and 0 for the row with no Jsjg.
                Assert.Equal(new double[] { 1000, 35, 0 }, reopened.FyItems.Select(f => f.HJ));
            }
            finally
            {
                File.Delete(path);
            }
        }

        private static Document NewDocument()
        {
            // This is the same start as the material test: globals are initialized first, then a
            // document is made from the 默认模式 template.
            AppStart.Init(null);
            return new creator_ZybgGcmb(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex)).Do();
        }

        private static FyTable NewTable(GcCatalog unit, FyTableType type)
        {
            // The unit's FyTables is replaced, so the returned table is the only one the unit
            // holds. Its FyItems are a new empty list bound to it.
            unit.FyTables = new FyTableList();
            FyTable table = unit.FyTables.FindOrCreateTable(type);
            table.FyItems = new FyList(table);
            return table;
        }

        private static FyItem Add(FyList list, string mc, string code = null)
        {
            // The name goes to MC and the optional code to Code, which is null when not given.
            FyItem item = list.Insert();
            item.MC = mc;
            item.Code = code;
            return item;
        }

        /// <summary>
        /// A fee view on the table, its tree holding the table's items (children under their parents)
        /// and focused on the given item.
        /// </summary>
        private static BaseFeeFormExpansion ViewOn(Document document, FyTable table, FyItem focused)
        {
            var tree = new cxTreeList();
            // A column bound to MC is added and made the focused column before any command runs.
            tree.FocusedColumn = tree.Columns.AddField("MC");
            var view = new BaseFeeFormExpansion { FyTable = table, OperatingTreeList = tree, Workspace = new DocumentWorkspace { Document = document, AppWorkspace = Global.AppWorkspace } };
            // The lambda is declared null first so it can call itself for each row's children.
            Action<FyList, DevExpress.XtraTreeList.Nodes.TreeListNode> fill = null;
            fill = (list, parent) =>
            {
                foreach (FyItem item in list)
                {
                    var node = tree.AddNode(item, parent);
                    // Each item's node is added before its children's nodes, so node order follows
                    // row order. Focus goes to the node of the given item.
                    if (item == focused) tree.FocusedNode = node;
                    fill(item.FyItems, node);
                }
            };
            fill(table.FyItems, null);
            return view;
        }

        [Fact]
        public void Insert_PutsASubmittedFeeBeforeTheFocusedOne_AndPointsItAtTheListsAuditReduction()
        {
            Document document = NewDocument();
            FyTable table = NewTable(document.Add().Add(), FyTableType.FyQt);
            // The reduction row has FYLX 经审减金额, Id JSJ and Jsjg 100. The design row before it is
            // the focused one.
            FyItem design = Add(table.FyItems, "设计费");
            FyItem reduction = Add(table.FyItems, "经审减金额");
            reduction.FYLX = "经审减金额";
            reduction.Id = "JSJ";
            reduction.Jsjg = "100";

            Assert.True(ViewOn(document, table, design).InvokeAction("费用编辑.插入"));

            // The new row lands at index 0 with an empty MC, SubmitScope 1 and the JSSSBFB
            // attribute set to the reduction's Id, JSJ. The reduction row's Jsjg drops from 100 to
            // 0, and its Csbl becomes 1.
            FyItem added = table.FyItems[0];
            Assert.Equal(new[] { "", "设计费", "经审减金额" }, table.FyItems.Select(f => f.MC));
            Assert.Equal("1", added.SubmitScope);
            Assert.Equal("JSJ", added.FindInAttExtention("JSSSBFB"));
            Assert.Equal("0", reduction.Jsjg);
            Assert.Equal("1", reduction.Csbl);
        }

        [Fact]
        public void AddChild_UnderAnOtherFeeItem_CopiesItsValuesAndCodesItAfterItsName()
        {
            Document document = NewDocument();
            FyTable table = NewTable(document.Add().Add(), FyTableType.FyQt);
            // The group holds one child flagged IsBdOtherFy, with the group's code as Pcode,
            // Objname 管理费 and Jsjg 200. The plain row 设计费 stands outside the group.
            FyItem group = Add(table.FyItems, "其他费用", "E-其他费用");
            group.Objname = "其他费用";
            FyItem other = Add(group.FyItems, "其他费用", "E-其他费用-管理费");
            other.Pcode = group.Code;
            other.IsBdOtherFy = true;
            other.Objname = "管理费";
            other.Jsjg = "200";
            FyItem plain = Add(table.FyItems, "设计费", "E-设计费");

            var view = ViewOn(document, table, other);
            Assert.True(view.InvokeAction("费用编辑.增加子项"));
            // The top-level nodes are the group and then the plain row, so Nodes[1] focuses the
            // plain row for the second run.
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.Nodes[1];
            Assert.True(view.InvokeAction("费用编辑.增加子项"));

            // The copy is coded after the item's code and name, then, as a child of the item, after
            // its own code and name.
            FyItem copy = other.FyItems.Single();
            // Besides the code, the copy keeps the item's MC and its Jsjg of 200, and gets Fylb
            // 费用其他.
            Assert.Equal(new[] { "E-其他费用-管理费管理费-管理费", "其他费用", "200", "费用其他" }, new[] { copy.Code, copy.MC, copy.Jsjg, copy.Fylb });
            Assert.Same(other, copy.Parent);
            // Outside the other fees, and outside a control-price project's view, nothing is added.
            Assert.Empty(plain.FyItems);
        }

        [Fact]
        public void OtherFeeAddChild_UnderTheOtherFeesGroupCopiesTheGroup_ElsewhereAddsASubFee()
        {
            Document document = NewDocument();
            FyTable table = NewTable(document.Add().Add(), FyTableType.FyQt);
            FyItem group = Add(table.FyItems, "其他费用", "F-其他费用");
            group.Objname = "其他费用";
            // 勘察费 is a child of the group, with the group's code as Pcode. 税金 is a second
            // top-level row outside the group.
            FyItem survey = Add(group.FyItems, "勘察费", "F-其他费用-勘察费");
            survey.Pcode = group.Code;
            FyItem outside = Add(table.FyItems, "税金", "F-税金");

            var view = ViewOn(document, table, survey);
            Assert.True(view.InvokeAction("费用编辑.其他费_增加子项"));
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.Nodes[1];
            Assert.True(view.InvokeAction("费用编辑.其他费_增加子项"));

            // The group is copied, with its fees, into the group under the group's code and name.
            Assert.Equal(new[] { "F-其他费用-勘察费", "F-其他费用-其他费用" }, group.FyItems.Select(f => f.Code));
            // The copy, placed after 勘察费, holds the group's rows as they were before the copy
            // joined them. The second run, on 税金, gave that row one child.
            Assert.Equal("费用其他", group.FyItems[1].Fylb);
            Assert.Equal(new[] { "勘察费" }, group.FyItems[1].FyItems.Select(f => f.MC));
            Assert.Single(outside.FyItems);
        }

        [Fact]
        public void OtherFeeDelete_HidesAndMarksAFeeOfTheGroup_ButOnlyHidesItsManagementFee()
        {
            Document document = NewDocument();
            FyTable table = NewTable(document.Add().Add(), FyTableType.FyQt);
            FyItem group = Add(table.FyItems, "其他费用", "F-其他费用");
            group.Objname = "其他费用";
            // Only 勘察费 gets a Pcode and the IsBdOtherFy flag. 管理费 and 设计费 have neither.
            FyItem management = Add(group.FyItems, "管理费", "F-其他费用-管理费");
            FyItem survey = Add(group.FyItems, "勘察费", "F-其他费用-勘察费");
            survey.Pcode = group.Code;
            survey.IsBdOtherFy = true;
            FyItem design = Add(group.FyItems, "设计费", "F-其他费用-设计费");

            var view = ViewOn(document, table, survey);
            Assert.True(view.InvokeAction("费用编辑.其他费_删除"));
            // Deleting 勘察费 hides both the row and its node and marks it NeedDelete. The view's
            // current item moves up to the group.
            Assert.Equal(new[] { true, false, true }, group.FyItems.Select(f => f.Visible));
            Assert.True(survey.NeedDelete);
            Assert.False(view.OperatingTreeList.Nodes[0].Nodes[1].Visible);
            Assert.Same(group, view.GetCurFyItem());

            // 管理费 is hidden as well, but it is not marked for deletion.
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.Nodes[0].Nodes[0];
            Assert.True(view.InvokeAction("费用编辑.其他费_删除"));
            Assert.False(management.Visible);
            Assert.False(management.NeedDelete);

            // A fee of the group that is no other fee of its kind stays as it is.
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.Nodes[0].Nodes[2];
            Assert.True(view.InvokeAction("费用编辑.其他费_删除"));
            Assert.True(design.Visible);
        }

        [Fact]
        public void InsertIntoAllUnits_ReplacesTheFeeOfTheSameName_InTheSummaryAndEveryUnitsSummary()
        {
            Document document = NewDocument();
            GcCatalog project = document.Add();
            // The first unit's table holds two groups: F-造价汇总, whose 税金 with Jsjg 3.5 is focused
            // below, and C, which has its own 税金.
            FyTable own = NewTable(project.Add(), FyTableType.FyZjhz);
            FyItem sum = Add(own.FyItems, "造价汇总", "F-造价汇总");
            sum.Objname = "造价汇总";
            FyItem tax = Add(sum.FyItems, "税金", "F-造价汇总-税金");
            tax.Pcode = sum.Code;
            tax.Objname = "税金";
            tax.Fylb = "费用其他";
            tax.Jsjg = "3.5";
            FyItem summary = Add(own.FyItems, "汇总", "C");
            FyItem summaryTax = Add(summary.FyItems, "税金", "C-税金");
            summaryTax.Pcode = summary.Code;
            summaryTax.Objname = "税金";
            // The second unit has a top-level 税金 with Pcode F and Jsjg 3. The third unit has no 税金
            // at all.
            FyTable second = NewTable(project.Add(), FyTableType.FyZjhz);
            Add(second.FyItems, "直接费");
            FyItem secondTax = Add(second.FyItems, "税金", "F-税金");
            secondTax.Pcode = "F";
            secondTax.Objname = "税金";
            secondTax.Jsjg = "3";
            FyTable third = NewTable(project.Add(), FyTableType.FyZjhz);
            Add(third.FyItems, "直接费");

            var view = ViewOn(document, own, tax);
            Assert.True(view.InvokeAction("费用编辑.造价汇总_插入到所有分项"));

            // The fee of the same name is deleted and a copy of the focused fee put beside it, coded
            // under the fee's parent code.
            Assert.True(summaryTax.Deleted);
            // Deleted rows stay in their lists with the Deleted flag, which is why each check
            // filters on it. The C group keeps one live row, coded C-税金, carrying the focused
            // row's 3.5.
            Assert.Equal(new[] { "C-税金/3.5" }, summary.FyItems.Where(f => !f.Deleted).Select(f => f.Code + "/" + f.Jsjg));
            Assert.True(secondTax.Deleted);
            // In the second unit the copy is appended after 直接费 with 3.5 and is coded F-税金.
            Assert.Equal(new[] { "直接费/", "税金/3.5" }, second.FyItems.Where(f => !f.Deleted).Select(f => f.MC + "/" + f.Jsjg));
            Assert.Equal("F-税金", second.FyItems.Last().Code);
            // The third unit has no fee of that name and is left as it was.
            Assert.Equal(new[] { "直接费" }, third.FyItems.Select(f => f.MC));
            // Undo through the workspace runner brings back the old rows, 税金 with 3 and C-税金, as
            // the only rows not deleted.
            Assert.True(WorkspaceRunnerTests.Run("工程.撤销", (DocumentWorkspace)view.Workspace));
            Assert.Equal(new[] { "直接费/", "税金/3" }, second.FyItems.Where(f => !f.Deleted).Select(f => f.MC + "/" + f.Jsjg));
            Assert.Equal(new[] { "C-税金" }, summary.FyItems.Where(f => !f.Deleted).Select(f => f.Code));
        }

        [Fact]
        public void AddDefaultFees_AddsEachNamedFeeTheTableLacks()
        {
            Document document = NewDocument();
            FyTable table = NewTable(document.Add().Add(), FyTableType.FyQt);
            FyItem direct = Add(table.FyItems, "直接费");
            var view = ViewOn(document, table, direct);

            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Each tick looks for a visible InputBoxFrm. It types three comma-separated
                    // names into the box's only TextBox and clicks the button named btnOK. While
                    // no box is open, the tick returns.
                    InputBoxFrm box = Application.OpenForms.OfType<InputBoxFrm>().FirstOrDefault(f => f.Visible);
                    if (box == null) return;
                    box.Controls.OfType<TextBox>().Single().Text = "安全文明施工费, 直接费,规费";
                    box.Controls.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                };
                timer.Start();
                Assert.True(view.InvokeAction("增加默认费用"));
            }

            // Traced: 安全文明施工费 and 规费 are appended in the typed order. The space-led 直接费 matches
            // the existing row and is not added again.
            Assert.Equal(new[] { "直接费", "安全文明施工费", "规费" }, table.FyItems.Select(f => f.MC));
            // The appended 规费 gets Fylb 费用其他.
            Assert.Equal("费用其他", table.FyItems[2].Fylb);
        }

        /// <summary>
        /// A sub-project (分项1) of a new unit of a new single project of the document.
        /// </summary>
        private static GcCatalog SubProject(Document document)
        {
            GcCatalog fxgc = document.Add().Add().Add();
            fxgc.Name = "分项1";
            return fxgc;
        }

        [Fact]
        public void Reset_ShowsTheSubProjectsRowsAgain_ButAnOtherFeeStaysHiddenWhenTheSettingKeepsIt()
        {
            Document document = NewDocument();
            FyTable table = NewTable(SubProject(document), FyTableType.FyZjhz);
            FyItem direct = Add(table.FyItems, "直接费", "直接费");
            FyItem other = Add(table.FyItems, "零星材料费", FyTable.Fycode_零星材料费);
            other.Objname = FyTable.Fyname_零星材料费;
            direct.Visible = other.Visible = false;
            // The setting is global, so it is removed in finally to keep it from reaching other
            // tests.
            Global.OtherSetting["重组时保留其它费"] = "是";
            try
            {
                Assert.True(ViewOn(document, table, direct).InvokeAction("费用编辑.重置"));
            }
            finally
            {
                Global.OtherSetting.Remove("重组时保留其它费");
            }

            // The reset shows the hidden 直接费 again. The row coded Fycode_零星材料费 stays hidden under
            // the setting.
            Assert.True(direct.Visible);
            Assert.False(other.Visible);
        }

        [Fact]
        public void Reset_WithTheControlPriceBinding_ZeroesInputTaxRowsHidesUnboundRowsAndDeletesAnUncountedTotal()
        {
            Document document = NewDocument();
            FyTable table = NewTable(SubProject(document), FyTableType.FyZjhz);
            FyItem bound = Add(table.FyItems, "直接费", "ZJF");
            FyItem tax = Add(table.FyItems, "进项税额", "JXS");
            // 进项税额 has Yj1 12, and 规费 and 合计 have In_jz 0. Only 直接费's code, ZJF, is put in
            // KzjModelList below.
            tax.Yj1 = 12;
            FyItem unbound = Add(table.FyItems, "规费", "GF");
            unbound.In_jz = 0;
            FyItem total = Add(table.FyItems, "合计", "HJ");
            total.In_jz = 0;
            total.Objname = "合计";
            bound.Objname = "直接费";
            tax.Objname = "进项税额";
            unbound.Objname = "规费";
            // Both globals are set just for the command and reset in finally.
            Global.IsKzjFeeBand = true;
            Global.KzjModelList.Add(new KzjModel { ID = "ZJF" });
            try
            {
                Assert.True(ViewOn(document, table, bound).InvokeAction("费用编辑.重置"));
            }
            finally
            {
                Global.IsKzjFeeBand = false;
                Global.KzjModelList.Clear();
            }

            // Traced: the 进项税额 row's Yj1 goes from 12 to 0 and its In_jz to 0, and it stays
            // visible. 直接费, whose code is listed, stays visible. 规费, which is not listed, is
            // hidden. 合计, with In_jz 0, is deleted.
            Assert.Equal(0, tax.Yj1);
            Assert.Equal(0, tax.In_jz);
            Assert.True(tax.Visible);
            Assert.True(bound.Visible);
            Assert.False(unbound.Visible);
            Assert.True(total.Deleted);
        }

        [Fact]
        public void LockControlPrice_LocksTheProjectFeesAndEachSubProjectsFeeLists_AndUndoUnlocksThem()
        {
            Document document = NewDocument();
            // The project-level table is made on the document itself, apart from the sub-project's
            // table below.
            FyItem projectFee = Add(NewTable(document, FyTableType.FyZjhz).FyItems, "工程造价");
            FyTable table = NewTable(SubProject(document), FyTableType.FyZjhz);
            FyItem group = Add(table.FyItems, "直接费");
            var view = ViewOn(document, table, group);

            // One lock sets LockModel on the project fee and on the group's child list and records
            // one undo entry. Running 工程.撤销 from the same view clears both.
            Assert.True(view.InvokeAction("费用编辑.锁定控制价"));

            Assert.True(projectFee.LockModel);
            Assert.True(group.FyItems.LockModel);
            Assert.Single(((DocumentWorkspace)view.Workspace).History.UndoStack);
            Assert.True(view.InvokeAction("工程.撤销"));
            Assert.False(projectFee.LockModel);
            Assert.False(group.FyItems.LockModel);
        }

        [Fact]
        public void CostSummaryReset_RunsTheFeeResetOnItsView()
        {
            Document document = NewDocument();
            FyTable table = NewTable(SubProject(document), FyTableType.FyZjhz);
            FyItem direct = Add(table.FyItems, "直接费", "直接费");
            direct.Visible = false;

            // 造价汇总_重置 shows the hidden row again, just as 重置 does.
            Assert.True(ViewOn(document, table, direct).InvokeAction("费用编辑.造价汇总_重置"));

            Assert.True(direct.Visible);
        }

        [Fact]
        public void DefaultFeeForm_ShowsTheTemplateGroupsOfTheRate_AndGivesTheRowsChosenOnOk()
        {
            // AddDefaultFeeFrm is built with an empty first argument and 20. Its tab texts are
            // captured and checked below.
            var form = new RaldaZa.QD2013.费用编辑.Forms.其他费.AddDefaultFeeFrm("", "20");
            var chosen = new System.Collections.Generic.List<RaldaZa.QD2013.DataCenter.QtxmXxFyTable>();
            string[] tabTexts = null;
            using (var timer = new Timer { Interval = 50 })
            {
                // The handler waits until the dialog is visible, then stops the timer so that it
                // acts only once.
                timer.Tick += (sender, e) =>
                {
                    if (!form.Visible) return;
                    timer.Stop();
                    // Setting DialogResult on a modal form ends ShowDialog after this handler
                    // returns. If 确定 leaves the result unset, the dialog closes with Cancel
                    // instead of hanging, so the OK assertion shows that the button set the
                    // result.
                    form.DialogResult = DialogResult.Cancel;
                    var tabs = form.Controls.OfType<TabControl>().Single();
                    tabTexts = tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                    var group = (RaldaZa.QD2013.费用编辑.Forms.其他费.P_GroupControl)tabs.TabPages[0].Controls[0];
                    DataGridView grid = group.gridControl;
                    // On the first tab's grid, row 1 is ticked and given ZJCS02 as its value.
                    // EndEdit commits the cell edits before the button reads them.
                    grid.Rows[1].Cells["SELECTED"].Value = true;
                    grid.Rows[1].Cells["SELECTED_VALUE"].Value = "ZJCS02";
                    grid.EndEdit();
                    // On the second tab's detail grid, the check box in cell 3,1 is checked.
                    var detail = (RaldaZa.QD2013.费用编辑.Forms.其他费.P_DetailGroupControl)tabs.TabPages[1].Controls[0];
                    ((CheckBox)detail.vgridControl.Cells[3, 1].Control).Checked = true;
                    form.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == "确定").PerformClick();
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            Assert.Equal(new[] { "总价措施", "暂列金额", "专业工程暂估价", "安全文明施工费" }, tabTexts);
            // AfterAccept hands the chosen rows to the callback, which collects them into chosen.
            form.AfterAccept(rows => chosen.AddRange(rows));

            // The selected rows give exactly two names, 二次搬运费 and 暂列金额, drawn from the ticked grid
            // row and the checked detail box.
            Assert.Equal(new[] { "二次搬运费", "暂列金额" }, chosen.Where(r => r.SELECTED).Select(r => r.XMMC).Distinct());
            // Each detail tab gives its own row once.
            Assert.Single(chosen, r => r.XMMC == "暂列金额");
        }
    }
}
