using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.QDBusiness.文件调整;
using RaldaZa.QD2013.Report.GenerateData;
using System.Collections.Generic;
using System.Xml.Serialization;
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
                "<ROW Condition=\"装饰\" TableName=\"规费\" BL=\"0.8\" />" +
                "<ROW Condition=\"建筑工程|市政\" TableName=\"措施费\" BL=\"0.9\" />");

            var helper = new FydeTzAssistHelper(path);

            Assert.Equal(new[] { "建筑|装饰|措施费|0.95", "装饰|规费|0.8" }, helper.GetConfigs("装饰"));
            Assert.Equal(new[] { "安装|其他费|1.1" }, helper.GetConfigs("安装"));
            // "建筑工" is only a prefix of the part "建筑工程": no rule applies.
            Assert.Null(helper.GetConfigs("建筑工"));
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
            Assert.Throws<FormatException>(() => Match("包含", "编码", "1"));
        }

        [Fact]
        public void ReportDatabase_InitCreatesTheReportTablesAndRebuildsTheFieldTables()
        {
            var dbFile = Path.Combine(_folder, "report.db");
            using (var write = new BatchAdodbWrite(dbFile))
            {
                new InitReportDb(write).Execute();

                Assert.True(write.IsExistTable("report_page"));
                Assert.True(write.IsExistTable("report_PJFenshuHz"));
                Assert.Equal(new[] { "a", "hscljg", "byscljg", "jsscljg" }, write.GetTableColomuns("report_FM"));
                Assert.Equal(new[] { "a", "project_index", "bh", "p", "Height" }, write.GetTableColomuns("equationOfGCFL"));

                // Run again, it keeps the placeholder rows but empties the rebuilt tables.
                write.DoPost("insert into report_page(a) values('p1')");
                write.DoPost("insert into report_FM(a, hscljg) values('f1', 3)");
                new InitReportDb(write).Execute();
                Assert.Equal(1, write.GetTable("report_page").Rows.Count);
                Assert.Equal(0, write.GetTable("report_FM").Rows.Count);
            }
        }

        [Fact]
        public void ReportDatabase_AddFieldsAddsOnlyTheMissingColumns_IgnoringCase()
        {
            var dbFile = Path.Combine(_folder, "report.db");
            using (var write = new BatchAdodbWrite(dbFile))
            {
                new InitReportDb(write).Execute();

                write.AddFields("report_FM", new[]
                {
                    new NField { Name = "HSCLJG", Type = "int" },
                    new NField { Name = "xh", Type = "int" },
                    new NField { Name = "mc", Type = "text" }
                });

                Assert.Equal(new[] { "a", "hscljg", "byscljg", "jsscljg", "xh", "mc" }, write.GetTableColomuns("report_FM"));
            }
        }

        [Fact]
        public void ReportDatabase_InsertBuiltFromFieldValues_QueuedClearsRunOnFlush()
        {
            var dbFile = Path.Combine(_folder, "report.db");
            using (var write = new BatchAdodbWrite(dbFile))
            {
                new InitReportDb(write).Execute();
                write.SetFieldValue("project_index", 7);
                write.SetFieldValue("bh", "0101'A");
                write.DoPost(write.GenerateInsertSQL("equationOfGCFL"));

                Assert.Equal(7, write.GetMaxId("equationOfGCFL", "project_index"));
                Assert.Equal("0101'A", write.GetTable("equationOfGCFL").Rows[0]["bh"]);

                write.ClearTables("equationOfGCFL");
                Assert.Equal(1, write.GetTable("equationOfGCFL").Rows.Count);
                write.Plush();
                Assert.Equal(0, write.GetTable("equationOfGCFL").Rows.Count);
                // An empty table gives 1, as if 1 were the largest id.
                Assert.Equal(1, write.GetMaxId("equationOfGCFL", "project_index"));
            }
        }

        [Fact]
        public void ReportDatabase_RowWriterInsertsTheAddedValuesOnceAndStartsEmpty()
        {
            var dbFile = Path.Combine(_folder, "report.db");
            using (var write = new BatchAdodbWrite(dbFile))
            {
                new InitReportDb(write).Execute();
                IBatchAdodbWrite rows = write;
                rows.SetTableName("equationOfGCFL");
                rows.AddValue("project_index", 3);
                rows.AddValue("bh", "01'02");
                rows.AddValue("p", null);

                Assert.True(rows.ExecNonQuery());
                // The values went with the row: a second call has nothing to write.
                Assert.False(rows.ExecNonQuery());

                var table = write.GetTable("equationOfGCFL");
                Assert.Single(table.Rows);
                Assert.Equal("01'02", table.Rows[0]["bh"]);
                Assert.Equal(3, Convert.ToInt32(table.Rows[0]["project_index"]));
                Assert.Equal(DBNull.Value, table.Rows[0]["p"]);
            }
        }

        [Fact]
        public void ExpansionPages_AddPagePutsATabWithTheCaptionAsTooltipIntoTheTabControl()
        {
            using (var tabs = new DevExpress.XtraTab.XtraTabControl())
            {
                var pages = new RaldaZa.QD2013.XtraPageViewControl(tabs);

                var page = pages.AddPage("工料机汇总", "tag");

                Assert.Same(tabs, pages.PageControl);
                Assert.Contains(page, tabs.Controls.Cast<System.Windows.Forms.Control>());
                Assert.Equal("工料机汇总", page.Text);
                Assert.Equal("工料机汇总", page.Tooltip);
                Assert.Equal("tag", page.Tag);
            }
        }

        [Fact]
        public void ReportDatabase_ColumnsComeFromTheCreateTextWithoutTableConstraints()
        {
            var columns = SqlSegmentBuilder.GetSqlSegment(
                "CREATE TABLE t(\"id\" integer, [mc] text, `dw` text, je numeric(18, 2), PRIMARY KEY (id), CONSTRAINT u UNIQUE (mc))");

            Assert.Equal(new[] { "id", "mc", "dw", "je" }, columns);
            Assert.Empty(SqlSegmentBuilder.GetSqlSegment(null));
        }

        [Fact]
        public void ReportFieldSettings_LoadedFromXmlGiveEachFieldsFormula()
        {
            var settings = new TableField
            {
                flList = new FLList { childItem = new List<FL>
                {
                    new FL { TABLEMC = "report_jsb", childItem = new List<ITEM>
                    {
                        new ITEM { FIELDMC = "je", JSS = "sl*dj" },
                        new ITEM { FIELDMC = "sl", JSS = "" }
                    } }
                } }
            };
            var path = Path.Combine(_folder, "TableField.xml");
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(TableField)).Serialize(stream, settings);
            }

            var manager = ReportInfoManager.GetInstance();
            manager.Load(path);

            Assert.Equal("sl*dj", manager.GetJSSByField("report_jsb", "je"));
            Assert.Equal(2, manager.GetFL("report_jsb").childItem.Count);
            Assert.Null(manager.GetFL("report_page"));
            Assert.Throws<NullReferenceException>(() => manager.GetJSSByField("report_page", "je"));
        }

        [Fact]
        public void BillUnitList_GivesTheRemarkAndTheUnitCategory_LaterEntriesWin()
        {
            string category;
            var remark = RaldaZa.QD2013.CommonUtils.DivQdDwList("1|m|旧说明#2|m|土建~1|m3|新说明@2|m3|安装，3|t|其他", out category);

            Assert.Equal("新说明", remark);
            Assert.Equal("安装", category);

            // Entries without three fields, and no text, give nothing.
            Assert.Equal("", RaldaZa.QD2013.CommonUtils.DivQdDwList("1|说明$2|m3|x|y", out category));
            Assert.Equal("", category);
            Assert.Equal("", RaldaZa.QD2013.CommonUtils.DivQdDwList(null, out category));
            Assert.Equal(string.Empty, category);
        }
    }
}
