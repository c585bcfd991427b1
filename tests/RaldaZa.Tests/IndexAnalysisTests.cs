using System.Collections.Generic;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Model.Analyze;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The index analysis (指标分析): its configuration file.
    /// </summary>
    public class IndexAnalysisTests
    {
        [Fact]
        public void AnalysisConfig_SavedPreparationRulesAreReadBackAsWritten()
        {
            string path = Path.Combine(Path.GetTempPath(), "raldaza-analyze-" + System.Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<Rules ZYLB=\"土建\"><Envs/><Rules/><Prepare><Rule><ID>0</ID><Caption>旧</Caption><Key>K0</Key><Value>1</Value><MatchField>MC</MatchField></Rule></Prepare><InputErrorHints/></Rules>");
            try
            {
                var config = new AnalzeConfig(path);
                Assert.Equal("旧", config.PrepareCalcItems.Single().Caption);
                var rules = new List<PrepareCalcItem>
                {
                    new PrepareCalcItem { ID = "1", Caption = "建筑面积", Key = "JZMJ", Value = "[a]<[b] && [c]>0", MatchField = "MC", ZYLB = "土建", SetGroup = "" },
                    new PrepareCalcItem { ID = "2", Caption = "层数", Key = "CS", Value = "3", MatchField = "MC" },
                };
                Assert.True(config.Save(rules));
                config.ReLoad();
                Assert.Equal(new[] { "1", "2" }, config.PrepareCalcItems.Select(r => r.ID));
                Assert.Equal("[a]<[b] && [c]>0", config.PrepareCalcItems[0].Value);
                Assert.Equal("土建", config.PrepareCalcItems[0].ZYLB);
                Assert.Equal(string.Empty, config.PrepareCalcItems[1].SetGroup);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
