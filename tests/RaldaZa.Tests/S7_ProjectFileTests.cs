using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// A project written by 工程.保存 and read back as 打开工程 reads it (DocumentUtils.Load), and the
    /// rules its jobs rest on afterwards: the items' place in their catalog, what counts as a change.
    /// </summary>
    public class S7_ProjectFileTests
    {
        private static string NewPath(string name)
        {
            return Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + FileExtension.Document_Ex);
        }

        [Fact]
        public void ProjectSavedTwice_OpensWithTheItemsAddedBetween_TheirLinesAndFeatures_AndEachItemInItsCatalog()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = NewPath("round-trip");
            IDocumentWorkspace dw = null;
            try
            {
                DocumentWorkspace built = CommandsTests_h2.NewWorkspace(path);
                built.Document.GcInfo = new GcInfo { PrName = "教学楼" };
                GcCatalog unit = CommandsTests_h2.Find(built, "分项1");
                dw = app.NewDocumentView(built.Document);
                // Saved once before the items are added to the catalog the workspace holds, as a user saves on the way.
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", DW = "m3", SL = 12, JSS = "3*4" };
                wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "P.O42.5", DW = "t", LB = "材料", DJ = 450, SL = 0.31, IsMainMaterial = true });
                var ration = new XmItem { BH = "A3-1", MC = "砖墙", SL = 12 };
                ration.HLItems.Add(new HLItem { BH = "0403001", MC = "中砂", DW = "m3", DJ = 80, SL = 1.2 });
                wall.XmItems.Add(ration);
                wall.XmTz.XmTzItems = new GcKeyValueList<XmTzItem> { new XmTzItem { MC = "砖品种", Value = "MU10" } };
                unit.XmItems.Add(wall);
                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);

                using (var workspace = new DocumentWorkspace { Document = DocumentUtils.Load(path), AppWorkspace = Global.AppWorkspace })
                using (var form = new ConsumeCompositionsFrm { Workspace = workspace })
                {
                    XmItem opened = CommandsTests_h2.Find(workspace, "分项1").XmItems.Single();
                    Assert.Equal("010401003001/实心砖墙/m3/12/3*4", string.Join("/", opened.BH, opened.MC, opened.DW, opened.SL, opened.JSS));
                    HLItem cement = opened.HLItems.Single();
                    Assert.Equal("0401031/水泥/P.O42.5/t/材料/450/0.31/True", string.Join("/", cement.BH, cement.MC, cement.GG, cement.DW, cement.LB, cement.DJ, cement.SL, cement.IsMainMaterial));
                    Assert.Equal("砖墙/中砂/1.2", string.Join("/", opened.XmItems.Single().MC, opened.XmItems.Single().HLItems.Single().MC, opened.XmItems.Single().HLItems.Single().SL));
                    Assert.Equal("砖品种:MU10", opened.XmTz.XmTzItems.Single().MC + ":" + opened.XmTz.XmTzItems.Single().Value);

                    // The lists the reader sets are their catalog's and item's: locating an item, and undoing the
                    // delete of a child item, go to its catalog.
                    GcCatalog other = CommandsTests_h2.Find(workspace, "分项2");
                    workspace.ActiveCatalog = other;
                    opened.DoElementLocation();
                    Assert.Equal("分项1", workspace.ActiveCatalog.Name);
                    Assert.True(form.PerformElementDelete(opened.XmItems.Single()));
                    workspace.ActiveCatalog = other;
                    Assert.True(S6_WorkspaceRunnerTests.Run("工程.撤销", workspace));
                    Assert.False(opened.XmItems.Single().Deleted);
                    Assert.Equal("分项1", workspace.ActiveCatalog.Name);
                }
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                File.Delete(path);
            }
        }

        [Fact]
        public void LineEditedInTheConsumptionView_IsAChangeTheCloseAllCommandAsksAbout_UntilTheProjectIsSaved()
        {
            AppWorkspace app = CommandsTests_h1.ShownApp();
            string path = NewPath("dirty");
            IDocumentWorkspace dw = null, reopened = null;
            try
            {
                dw = app.NewDocumentView(new Document(path) { GcInfo = new GcInfo { PrName = "教学楼" } });
                var line = new HLItem { BH = "0401031", MC = "水泥", LB = "材料" };
                dw.Document.Add().XmItems.Add(new XmItem { BH = "010401003001" });
                using (var form = new ConsumeCompositionsFrm { Workspace = (DocumentWorkspace)dw })
                {
                    form.BandHelper.SetNodeValueExtand(new NodeValueChangeExtandEventArgs { Element = line, FieldName = "LB", Value = "主材" });
                }
                int asked;
                Assert.True(S6_WorkSpaceTests.CloseAll(app, DialogResult.No, out asked));
                Assert.Equal(1, asked);

                CommandsTests_h1.AppCommand("工程.保存").PerformAction(app);
                Assert.False(S6_WorkSpaceTests.CloseAll(app, DialogResult.No, out asked));
                Assert.Equal(0, asked);
                Assert.Null(dw.Document);

                // Opened again, the saved project has no changes to save.
                reopened = app.NewDocumentView(DocumentUtils.Load(path));
                Assert.False(S6_WorkSpaceTests.CloseAll(app, DialogResult.No, out asked));
                Assert.Equal(0, asked);
            }
            finally
            {
                CommandsTests_h1.CloseView(app, dw);
                CommandsTests_h1.CloseView(app, reopened);
                File.Delete(path);
            }
        }
    }
}
