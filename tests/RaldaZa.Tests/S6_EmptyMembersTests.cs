using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.材料汇总;
using Xunit;

namespace RaldaZa.Tests
{
    public class S6_EmptyMembersTests
    {
        [Fact]
        public void SaveCommand_RefreshesThePageShownWithTheSavedProject()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = Path.Combine(Path.GetTempPath(), "raldaza-refresh-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
            var document = new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } };
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", DJ = 450, SL = 0.31 });
            document.Add().XmItems.Add(wall);
            IDocumentWorkspace dw = null;
            try
            {
                app.DataProvider.CheckAndSaveDocument(document);
                dw = app.NewDocumentView(document);
                dw.ActiveCatalog = dw.Document;
                dw.ShowArea("材料汇总");
                var view = Assert.IsType<MaterialSummaryForm>(dw.ActiveExpansionView);
                dw.Document.GetXmItems(true, true).Single().HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });

                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);

                Assert.Contains(new[] { "0403001", "中砂", "", "m3", "1.2", "80" }, S6_MaterialSummaryTests.Rows(view));
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void ShowingThePageAlreadyShown_RefreshesIt()
        {
            DocumentWorkspace workspace;
            MaterialSummaryForm view = S6_MaterialSummaryTests.SummaryOfWallAndFloor(out workspace);
            try
            {
                XmItem wall = workspace.Document.GetXmItems(true, true).Single(item => item.MC == "实心砖墙");
                wall.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1 });

                workspace.ShowArea("材料汇总");

                Assert.Contains(new[] { "0403001", "中砂", "", "m3", "2.2", "80" }, S6_MaterialSummaryTests.Rows(view));
            }
            finally
            {
                CommandsTests_h1.CloseView(Global.AppWorkspace, workspace);
            }
        }

        [Fact]
        public void UndoAndBackwardButtons_AreOfferedOnlyForStepsTheActiveProjectsStacksHold()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            IDocumentWorkspace dw = null;
            try
            {
                var document = new Document { GcInfo = new GcInfo { PrName = "教学楼" } };
                dw = app.NewDocumentView(document);
                ToolStripItemCollection buttons = app.tsrMain.Items;
                Assert.False(buttons["btnUndo"].Enabled);
                Assert.False(buttons["btnBackward"].Enabled);

                ((DocumentWorkspace)dw).History.PushNewMemento(new NullHistoryMemento());
                ((DocumentWorkspace)dw).Locations.PushNewLocation(dw.Document);
                app.DoIdle(app, EventArgs.Empty);

                Assert.True(buttons["btnUndo"].Enabled);
                Assert.False(buttons["btnRedo"].Enabled);
                Assert.True(buttons["btnBackward"].Enabled);
                Assert.False(buttons["btnForward"].Enabled);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
            }
        }
    }
}
