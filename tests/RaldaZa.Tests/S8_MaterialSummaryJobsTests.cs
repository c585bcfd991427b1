using System;
using System.IO;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.材料汇总;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The material summary page's commands followed on a project made from the shipped template and opened from its
    /// file: run from the page as its buttons run them, then the page, the project's lines, undo and the file.
    /// </summary>
    public class S8_MaterialSummaryJobsTests
    {
        /// <summary>
        /// A project from the template whose unit 土建 holds a wall (cement, marked, branded and flagged) with a child
        /// ration (sand, labour, tiles) and a floor (cement, a mixer), saved to path and opened from it in the main
        /// window, the unit chosen.
        /// </summary>
        private static DocumentWorkspace OpenedProject(AppWorkspace app, string path)
        {
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex);
            var made = (DocumentWorkspace)app.NewDocumentView(new creator_ZybgGcmb(template).Do());
            CommandsTests_h2.Run("目录.增加单项工程", made);
            GcCatalog unit = made.ActiveCatalog.Add();
            unit.Name = "土建";
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材", DJ = 450, SL = 0.31, XGBJ = "460", PPJ = "海螺", ClTsbz = "甲供" });
            var ration = new XmItem { BH = "A3-1", MC = "砖墙", SL = 12 };
            ration.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", LB = "材", DJ = 80, SL = 1.2 });
            ration.HLItems.Add(new HLItem { BH = "00010101", MC = "综合工日", DW = "工日", LB = "人", DJ = 120, SL = 2.5 });
            ration.HLItems.Add(new HLItem { BH = "0501001", MC = "地砖", GG = "600*600", DW = "m2", LB = "主", Lx = (int)ClLxEnum.主要材料, DJ = 60, SL = 82 });
            wall.XmItems.Add(ration);
            var floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            floor.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材", DJ = 450, SL = 0.5 });
            floor.HLItems.Add(new HLItem { BH = "990101", MC = "灰浆搅拌机", DW = "台班", LB = "机", DJ = 200, SL = 0.4 });
            unit.XmItems.Add(wall);
            unit.XmItems.Add(floor);
            var workspace = S8_LineJobsTests.SavedAndOpened(app, made, path);
            var catalogs = workspace.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
            catalogs.FocusedNode = catalogs.FindNodeByTag(CommandsTests_h2.Find(workspace, "土建"));
            return workspace;
        }

        private static HLItem[] Lines(Document document)
        {
            return document.GetXmItems(true, true).SelectMany(item => item.HLItems.Cast<HLItem>()).ToArray();
        }

        [Fact]
        public void MarkCommands_FromThePageOfAnOpenedProject_ReachItsLinesUndoAndTheFile()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-h16-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            DocumentWorkspace workspace = OpenedProject(app, path);
            DocumentWorkspace opened = null;
            try
            {
                workspace.ShowArea("材料汇总");
                var view = (MaterialSummaryForm)workspace.ActiveExpansionView;
                var tree = view.OperatingTreeList;
                // The user clicks the cement row; its 是 cell (HelpCategory, which no column of the built page shows) is set.
                tree.FocusedNode = tree.Nodes.Cast<TreeListNode>().Single(node => (string)node.GetValue("MC") == "水泥");
                tree.SetSelectNodes(true);
                ClHzItem cement = view.ClHzList.Single(item => item.MC == "水泥");
                cement.HelpCategory = "是";

                Assert.True(view.InvokeAction((object)"材料汇总.设置主要材料"));
                Assert.True(view.InvokeAction((object)"材料汇总.清空修改标记"));
                Assert.True(view.InvokeAction((object)"材料汇总.清空品牌名称"));
                Assert.True(view.InvokeAction((object)"材料汇总.清空特殊标识"));

                HLItem[] lines = Lines(workspace.Document);
                Assert.Equal(new[] { "水泥", "水泥" }, lines.Where(line => line.IsMainMaterial).Select(line => line.MC));
                HLItem wallCement = lines.First(line => line.MC == "水泥");
                Assert.Equal(new[] { "", "", "" }, new[] { wallCement.XGBJ, wallCement.PPJ, wallCement.ClTsbz });
                Assert.Equal(new[] { "", "", "", "", "" }, new[] { cement.XGBJ, cement.PPJ, cement.PPJT, cement.PPJH, cement.ClTsbz });
                // 清空修改标记 records no step (its body returns none); the other three each record one.
                Assert.Equal(3, workspace.History.UndoStack.Count);
                Assert.Equal("材料汇总.清空品牌名称", workspace.History.UndoStack[1].Name);
                Assert.True(workspace.Document.DirtyFlags.Dirty);

                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                HLItem[] kept = Lines(DocumentUtils.Load(path));
                Assert.Equal(new[] { "水泥", "水泥" }, kept.Where(line => line.IsMainMaterial).Select(line => line.MC));
                HLItem keptCement = kept.First(line => line.MC == "水泥");
                Assert.Equal(new[] { "", "", "" }, new[] { keptCement.XGBJ, keptCement.PPJ, keptCement.ClTsbz });

                // Undone back to the mark: the lines' marks are taken off again.
                for (int i = 0; i < 3; i++)
                    Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.All(lines, line => Assert.False(line.IsMainMaterial));
                Assert.All(view.ClHzList, item => Assert.False(item.IsMainMaterial));

                // The saved project, opened again, shows cement as its main material on the page.
                CommandsTests_h1.CloseView(app, workspace);
                workspace = null;
                opened = (DocumentWorkspace)app.NewDocumentView(DocumentUtils.Load(path));
                var catalogs = opened.Controls.OfType<GcCatalogView>().Single().tlCatalogs;
                catalogs.FocusedNode = catalogs.FindNodeByTag(CommandsTests_h2.Find(opened, "土建"));
                opened.ShowArea("材料汇总");
                Assert.Equal(new[] { "水泥" }, ((MaterialSummaryForm)opened.ActiveExpansionView).ClHzList.Where(item => item.IsMainMaterial).Select(item => item.MC));
            }
            finally
            {
                if (workspace != null)
                    CommandsTests_h1.CloseView(app, workspace);
                CommandsTests_h1.CloseView(app, opened);
                File.Delete(path);
            }
        }
    }
}
