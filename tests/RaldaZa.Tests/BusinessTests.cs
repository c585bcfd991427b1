using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.QDBusiness.文件调整;
using Xunit;

namespace RaldaZa.Tests
{
    public class BusinessTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "raldaza-biz-" + Guid.NewGuid().ToString("N"));

        public BusinessTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private string WriteFeeTableConfig(string rows)
        {
            var path = Path.Combine(_folder, "费用表调整配置.xml");
            File.WriteAllText(path, "<CONFIG>" + rows + "</CONFIG>", Encoding.UTF8);
            return path;
        }

        [Fact]
        public void FeeTableAdjustment_PicksTheRulesWhoseConditionListNamesTheCondition()
        {
            var path = WriteFeeTableConfig(
                "<ROW Condition=\"建筑|装饰\" TableName=\"措施费\" BL=\"0.95\" />" +
                "<ROW Condition=\"安装\" TableName=\"其他费\" BL=\"1.1\" />" +
                "<ROW Condition=\"装饰\" TableName=\"规费\" BL=\"0.8\" />");

            var helper = new FydeTzAssistHelper(path);

            Assert.Equal(new[] { "建筑|装饰|措施费|0.95", "装饰|规费|0.8" }, helper.GetConfigs("装饰"));
            Assert.Equal(new[] { "安装|其他费|1.1" }, helper.GetConfigs("安装"));
        }

        [Fact]
        public void FeeTableAdjustment_ConditionMustEqualAWholePart_AndNoMatchGivesNull()
        {
            var path = WriteFeeTableConfig("<ROW Condition=\"建筑工程|市政\" TableName=\"措施费\" BL=\"0.9\" />");

            var helper = new FydeTzAssistHelper(path);

            // "建筑" is only a prefix of the part "建筑工程": no rule applies.
            Assert.Null(helper.GetConfigs("建筑"));
            Assert.Single(helper.GetConfigs("市政"));
        }

        [Fact]
        public void FeeTableAdjustment_RowWithoutRateAttributeFailsToLoad()
        {
            var path = WriteFeeTableConfig("<ROW Condition=\"建筑\" TableName=\"措施费\" />");

            Assert.Throws<NullReferenceException>(() => new FydeTzAssistHelper(path));
        }

        private static MatchItem Match(string mode, string key, string use = "true")
        {
            return new MatchItem(XElement.Parse(
                "<匹配 Match=\"" + mode + "\" Key=\"" + key + "\" Use=\"" + use + "\" />"));
        }

        [Fact]
        public void ExcelImportMatch_ContainsSameAndPatternModes()
        {
            Assert.True(Match("包含", "编码").IsMatch("项目编码"));
            Assert.False(Match("相同", "编码").IsMatch("项目编码"));
            Assert.True(Match("相同", "编码").IsMatch("编码"));
            Assert.True(Match("模式", "^量(\\w{0,3})$").IsMatch("量清单"));
            Assert.False(Match("模式", "^量(\\w{0,3})$").IsMatch("工程量清单"));
        }

        [Fact]
        public void ExcelImportMatch_UnusedUnknownModeOrBadPatternNeverMatches()
        {
            Assert.False(Match("包含", "编码", "false").IsMatch("项目编码"));
            Assert.False(Match("开头", "项目").IsMatch("项目编码"));
            Assert.False(Match("模式", "(").IsMatch("("));
            Assert.False(Match("包含", "编码").IsMatch(null));
        }

        [Fact]
        public void ExcelImportMatch_UseMustBeTrueOrFalse()
        {
            Assert.Throws<FormatException>(() => Match("包含", "编码", "1"));
        }
    }
}
