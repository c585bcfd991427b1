using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The catalog commands of the App folders (目录.重置, 目录.消耗量编码, 目录.计算变量表), run through the
    /// workspace's runner on the active catalog as the catalog view runs them.
    /// </summary>
    public class CatalogToolCommandsTests
    {
        private static DocumentWorkspace WithLines(out XmItem wall, out XmItem floor)
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 12 };
            wall.HLItems.Add(new HLItem { BH = "0401031", MC = "水泥", GG = "42.5", DW = "t", DJ = 450, SL = 0.31 });
            wall.HLItems.Add(new HLItem { BH = "", MC = "防水卷材", GG = "3mm", DW = "m2", DJ = 25, SL = 1 });
            wall.HLItems.Add(new HLItem { BH = "", MC = "水泥", GG = "42.5", DW = "t", DJ = 450, SL = 0.1 });
            CatalogCommandsTests.Find(workspace, "分项1").XmItems.Add(wall);
            floor = new XmItem { BH = "011101001001", MC = "水泥砂浆楼地面", SL = 80 };
            floor.HLItems.Add(new HLItem { BH = "", MC = "地砖", GG = "600*600", DW = "m2", DJ = 60, SL = 82 });
            CatalogCommandsTests.Find(workspace, "单位2").Add().XmItems.Add(floor);
            return workspace;
        }

        [Fact]
        public void ConsumptionCode_GivesTheActiveCatalogsCodelessLinesTheCodeOfTheirEqual_OrTheNextSupplementaryCode()
        {
            XmItem wall, floor;
            DocumentWorkspace workspace = WithLines(out wall, out floor);
            workspace.ActiveCatalog = CatalogCommandsTests.Find(workspace, "单位1");

            Assert.True(WorkspaceRunnerTests.Run("目录.消耗量编码", workspace));

            Assert.Equal(new[] { "0401031", "BC001", "0401031" }, wall.HLItems.Cast<HLItem>().Select(line => line.BH));
            Assert.Equal("", floor.HLItems.Cast<HLItem>().Single().BH);
            Assert.True(workspace.Document.DirtyFlags.Dirty);
        }

        [Fact]
        public void CatalogReset_SetsTheRatesOfTheActiveCatalogAndThoseUnderIt_AndNoOthers()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1"), part = CatalogCommandsTests.Find(workspace, "分项2"), other = CatalogCommandsTests.Find(workspace, "单位2");
            foreach (GcCatalog catalog in new[] { unit, part, other })
            {
                catalog.FyTables = new FyTableList();
                catalog.AllowAutoFl = false;
            }
            workspace.ActiveCatalog = unit;

            WorkspaceRunnerTests.Run("目录.重置", workspace);

            Assert.True(unit.AllowAutoFl);
            Assert.True(part.AllowAutoFl);
            Assert.False(other.AllowAutoFl);
            Assert.True(workspace.Document.DirtyFlags.Dirty);
        }

        [Fact]
        public void VariableTable_ShowsTheActiveCatalogsVariablesOneALine()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位1");
            unit.Var = "层高=3.6;层数=5";
            workspace.ActiveCatalog = unit;
            var shown = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                WorkspaceRunnerTests.Run("目录.计算变量表", workspace);
            }
            Assert.Equal(new[] { "单位1 计算变量表: 层高=3.6\n层数=5" }, shown);
        }
    }
}
