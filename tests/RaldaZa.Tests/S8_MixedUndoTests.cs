using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.WorkFeatures.Forms;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 工程.撤销/重做 across a catalog command and a line or feature command on one project shown in the main window,
    /// and with two projects open: the catalogs, the item's lines, the active catalog, the undo buttons, the unsaved mark
    /// and the file after a save.
    /// </summary>
    public class S8_MixedUndoTests
    {
        private static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        /// <summary>
        /// The consumption page of the item on the bill page of the workspace's active catalog.
        /// </summary>
        internal static cxTreeList LinesOf(DocumentWorkspace workspace, XmItem item)
        {
            workspace.ShowArea("分部分项");
            var bill = (CalculateDetailView)workspace.ActiveExpansionView;
            bill.tlItems.FocusedNode = bill.tlItems.FindNodeByTag(item);
            return (cxTreeList)bill.Controls.Find("gridViewEngineeringConsumption", true).Single();
        }

        internal static object[] Shown(cxTreeList lines)
        {
            return lines.Nodes.Cast<TreeListNode>().Select(node => node.GetValue("MC")).ToArray();
        }

        private static void UndoRedo(DocumentWorkspace workspace, string command)
        {
            Assert.True(S6_WorkspaceRunnerTests.Run(command, workspace));
            // The window goes idle between two clicks: the buttons follow the active project's history.
            Global.AppWorkspace.DoIdle(null, EventArgs.Empty);
        }

        private static bool Enabled(string button)
        {
            return Global.AppWorkspace.tsrMain.Items[button].Enabled;
        }

        [Fact]
        public void AddedSingleProject_ThenALineDeleted_TwoUndosAndTwoRedos_ShowEachStep_AndTheSaveKeepsTheRedoneState()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = NewPath("h15-mixed");
            XmItem wall;
            DocumentWorkspace workspace = S7_WrittenCodeJobsTests.ShownProjectWithWall(app, "单位2", out wall);
            workspace.Document.FileName = path;
            GcCatalog unit = CommandsTests_h2.Find(workspace, "单位2");
            wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", SL = 1.2, DJ = 80 });
            try
            {
                Assert.True(S6_WorkspaceRunnerTests.Run("目录.增加单项工程", workspace));
                GcCatalog added = workspace.ActiveCatalog;
                workspace.ActiveCatalog = unit;
                cxTreeList lines = LinesOf(workspace, wall);
                lines.Selection.Set(lines.Nodes[1]);
                Assert.True(((BaseDocumentExpansionView)lines.Parent).InvokeAction((object)"消耗量.批量删除"));

                // The first undo puts the line back on the page shown; the second takes the single project out.
                UndoRedo(workspace, "工程.撤销");
                Assert.Equal(new object[] { "水泥", "中砂" }, Shown(lines));
                Assert.Same(unit, workspace.ActiveCatalog);
                Assert.True(Enabled("btnUndo") && Enabled("btnRedo"));
                UndoRedo(workspace, "工程.撤销");
                Assert.Equal(new[] { "单项" }, workspace.Document.Catalogs.Select(c => c.Name));
                Assert.Same(workspace.Document, workspace.ActiveCatalog);
                Assert.False(Enabled("btnUndo"));

                // The redos do both again, on the same single project and line.
                UndoRedo(workspace, "工程.重做");
                Assert.Same(added, workspace.Document.Catalogs[1]);
                Assert.Same(added, workspace.ActiveCatalog);
                UndoRedo(workspace, "工程.重做");
                Assert.Equal(new[] { "水泥" }, wall.HLItems.Cast<HLItem>().Select(line => line.MC));
                Assert.Equal(2, workspace.History.UndoStack.Count);
                Assert.True(Enabled("btnUndo"));
                Assert.False(Enabled("btnRedo"));
                Assert.True(workspace.IsModified);

                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                Assert.False(workspace.IsModified);
                var opened = new DocumentWorkspace { Document = DocumentUtils.Load(path) };
                Assert.Equal(2, opened.Document.Catalogs.Count);
                Assert.Equal("水泥", Assert.Single(CommandsTests_h2.Find(opened, "单位2").XmItems[0].HLItems.Cast<HLItem>()).MC);

                // An undo after the save marks the project unsaved again and takes the redone step back.
                UndoRedo(workspace, "工程.撤销");
                Assert.True(workspace.IsModified);
                Assert.Equal(new[] { "水泥", "中砂" }, wall.HLItems.Cast<HLItem>().Select(line => line.MC));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, workspace);
                File.Delete(path);
            }
        }

        [Fact]
        public void CatalogPastedFromAnotherProject_ItsLineReplaced_UndoneAndRedoneThere_LeavesTheFirstProjectAlone()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            XmItem first, other;
            DocumentWorkspace a = S7_WrittenCodeJobsTests.ShownProjectWithWall(app, "单位2", out first);
            DocumentWorkspace b = S7_WrittenCodeJobsTests.ShownProjectWithWall(app, "分项1", out other);
            try
            {
                a.ActiveCatalog = CommandsTests_h2.Find(a, "单位2");
                Assert.True(S6_WorkspaceRunnerTests.Run("目录.复制", a));
                b.ActiveCatalog = CommandsTests_h2.Find(b, "单位2");
                Assert.True(S6_WorkspaceRunnerTests.Run("目录.粘贴", b));
                GcCatalog pasted = b.ActiveCatalog;
                XmItem wall = pasted.XmItems.Single();
                cxTreeList lines = LinesOf(b, wall);
                var whiteCement = new XXJMaterial { BH = "0401032", MC = "白水泥", GG = "P.W32.5", DW = "t", LB = "材", DJ = 620 };
                S7_ConsumptionJobsTests.RunAnswered("消耗量.替换项目工料机", (ConsumeCompositionsFrm)lines.Parent, whiteCement);
                ((Form)b.WorkForm).Activate();

                UndoRedo(b, "工程.撤销");
                Assert.Equal(new object[] { "水泥" }, Shown(lines));
                UndoRedo(b, "工程.撤销");
                Assert.DoesNotContain(CommandsTests_h2.Find(b, "单项").Catalogs, catalog => ReferenceEquals(catalog, pasted));
                UndoRedo(b, "工程.重做");
                UndoRedo(b, "工程.重做");
                Assert.Same(pasted, b.ActiveCatalog);
                Assert.Equal(new object[] { "白水泥" }, Shown(lines));
                Assert.True(Enabled("btnUndo"));

                // The first project kept its catalog, line, history and saved state; its own undo buttons are greyed.
                Assert.Equal(new[] { "单位1", "单位2" }, CommandsTests_h2.Find(a, "单项").Catalogs.Select(c => c.Name));
                Assert.Equal("水泥", Assert.Single(first.HLItems.Cast<HLItem>()).MC);
                Assert.Empty(a.History.UndoStack);
                Assert.False(a.IsModified);
                ((Form)a.WorkForm).Activate();
                app.DoIdle(null, EventArgs.Empty);
                Assert.False(Enabled("btnUndo") || Enabled("btnRedo"));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, a);
                CommandsTests_h1.CloseView(app, b);
            }
        }

        [Fact]
        public void MergedProject_ThenAFeatureMovedUpInIt_UndoneAndRedone_MovesTheFeatureOfTheMergedCopyShownAgain()
        {
            string source = NewPath("h15-merge-source");
            DocumentWorkspace from = CommandsTests_h2.NewWorkspace(source);
            from.Document.GcInfo = new GcInfo { PrName = "源工程" };
            var sourceWall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            sourceWall.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            foreach (string name in new[] { "砖品种", "砂浆", "墙厚" })
                sourceWall.XmTz.XmTzItems.Add(new XmTzItem { MC = name, Ms = "甲", GC = new KeyValue { Key = name }, ParentGC = new KeyValue { Key = "Root" } });
            CommandsTests_h2.Find(from, "单位2").XmItems.Add(sourceWall);
            ((DataProvider)Global.AppWorkspace.DataProvider).CheckAndSaveDocument(from.Document);
            AppWorkspace app = CommandsTests_h1.ShownApp();
            XmItem own;
            DocumentWorkspace workspace = S7_WrittenCodeJobsTests.ShownProjectWithWall(app, "单位1", out own);
            try
            {
                using (S5_AppCommandsTests.AnswerFileDialog(source))
                    Assert.True(S6_WorkspaceRunnerTests.Run("目录.导入(合并)工程", workspace));
                GcCatalog merged = workspace.Document.Catalogs[1];
                XmItem wall = merged.Catalogs[1].XmItems.Single();
                using (var view = new WorkFeaturesFrm { Workspace = workspace })
                {
                    view.XmItem = wall;
                    view.TreeList.FocusedNode = view.TreeList.AllNodes().Where(node => node.Tag is XmTzItem).ElementAt(1);
                    view.TreeList.SetSelectNodes(true);
                    Assert.True(view.InvokeAction("工作特征.上移"));

                    UndoRedo(workspace, "工程.撤销");
                    Assert.Equal(new[] { "砖品种", "砂浆", "墙厚" }, wall.XmTz.XmTzItems.Select(f => f.MC));
                    UndoRedo(workspace, "工程.撤销");
                    Assert.Equal(new[] { "单项" }, workspace.Document.Catalogs.Select(c => c.Name));
                    UndoRedo(workspace, "工程.重做");
                    UndoRedo(workspace, "工程.重做");

                    Assert.Same(merged, workspace.Document.Catalogs[1]);
                    Assert.Same(wall, merged.Catalogs[1].XmItems.Single());
                    Assert.Equal(new[] { "砂浆", "砖品种", "墙厚" }, wall.XmTz.XmTzItems.Select(f => f.MC));
                    // Each redone step is the one the next undo takes back.
                    UndoRedo(workspace, "工程.撤销");
                    Assert.Equal(new[] { "砖品种", "砂浆", "墙厚" }, wall.XmTz.XmTzItems.Select(f => f.MC));
                    UndoRedo(workspace, "工程.撤销");
                    Assert.Equal(new[] { "单项" }, workspace.Document.Catalogs.Select(c => c.Name));
                }
            }
            finally
            {
                File.Delete(source);
                CommandsTests_h1.CloseView(app, workspace);
            }
        }
    }
}
