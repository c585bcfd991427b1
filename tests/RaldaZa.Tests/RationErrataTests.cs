using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Utils;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The ration corrections (定额勘误): the consumption corrections of the mapping file (定额勘误清单映射) applied to a
    /// project's rations.
    /// </summary>
    public class RationErrataTests
    {
        /// <summary>
        /// The consumption mapping file, where the command reads it: one correction file whose statement names the
        /// ration (its name, its code) and the correction of one of its lines: the line named 定额值 takes the
        /// consumption of the line named 清单值.
        /// </summary>
        private static string WriteConsumptionMapping(string deBh, string deMc, string line, string from, string to)
        {
            var statement = new XElement("勘误",
                new XElement("定额", new XElement("定额编号范围", deBh), new XElement("定额名称", deMc),
                    new XElement("换量", new XElement("定额编号范围", deBh), new XElement("换量名称", line),
                        new XElement("勘误说明清单值", from), new XElement("勘误说明定额值", to), new XElement("位置类型", "材料"),
                        new XElement("勘误说明清单单位", "kg"), new XElement("勘误说明定额单位", "kg"))));
            string path = Path.Combine(ProgramSetup.GetInstance().ContextSettingInfo.SystemDataPath, "Config", "DeKw", "定额勘误清单映射.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            new XElement("定额勘误", new XElement("FXDKW2015",
                new XElement("KWFILE", new XElement("Id", 1), new XElement("Mc", "定额消耗量勘误"), new XElement("SmWj", statement.ToString()),
                    new XElement("Bz", ""), new XElement("Tz", "1"), new XElement("KWDEList")))).Save(path);
            return path;
        }

        [Fact]
        public void ConsumptionErrata_GivesTheNamedLineTheCorrectConsumption_CalculatesTheProject_AndUndoPutsItBack()
        {
            DocumentWorkspace workspace = ProjectCalculationTests.NewProjectWithItems(out GcCatalog unit);
            XmItem item = ProjectCalculationTests.Item(unit, "010101001001", 10, 2, "人工", 0.5, 100.0, "材料", 0.25, 400.0, "材料", 0.3, 400.0);
            XmItem de = item.XmItems[0];
            string mapping = WriteConsumptionMapping(de.BH, de.MC, "材料3", "材料6", "材料3");
            try
            {
                workspace.CalcProject(true);
                Assert.Equal(270, de.DJ);

                List<string> shown = WorkspaceCommandsTests.RunAnswered(() => Assert.True(WorkspaceRunnerTests.Run("定额消耗量勘误", workspace)), form => form.Close());

                Assert.Equal(new[] { "定额消耗量勘误: 已勘误1条定额消耗量。" }, shown);
                Assert.Equal(new[] { 0.5, 0.3, 0.3 }, de.HLItems.Cast<HLItem>().Select(l => l.SL));
                Assert.Equal(290, de.DJ);
                Assert.Equal(580, item.HJ);
                Assert.Single(workspace.History.UndoStack);

                Assert.True(WorkspaceRunnerTests.Run("工程.撤销", workspace));
                Assert.Equal(new[] { 0.5, 0.25, 0.3 }, de.HLItems.Cast<HLItem>().Select(l => l.SL));
                Assert.Equal(270, de.DJ);
            }
            finally
            {
                File.Delete(mapping);
                ProjectFileJobsTests.CloseView(Global.AppWorkspace, workspace);
            }
        }
    }
}
