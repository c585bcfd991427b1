/*
 * Exercises the business layer of the bill-of-quantities program against small inputs built in
 * place: XML rule files written into a temp folder, report databases created through
 * BatchAdodbWrite, and objects constructed in memory. xUnit makes a new instance of the class for
 * each test, so the constructor gives every test a fresh folder and Dispose deletes it afterwards.
 * Tests that reuse file names such as report.db or TableField.xml therefore never share data. Two
 * tests work in their own temp folder or file instead and remove it in a finally block. One test
 * answers WinForms message boxes from a timer so that a confirmation dialog does not stop the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using RaldaZa.QD2013.QDBusiness.文件调整;
using RaldaZa.QD2013.Report.GenerateData;
using Xunit;

namespace RaldaZa.Tests
{
    public class BusinessTests : IDisposable
    {
        /// <summary>
        /// The GUID in N format (32 hex digits, no dashes) makes the folder name unique for each
        /// instance, so parallel or repeated runs do not collide.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "raldaza-biz-" + Guid.NewGuid().ToString("N"));

        public BusinessTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // Only IOException is swallowed, so a file still held open does not fail the test
            // during cleanup; any other exception still propagates.
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Wraps the given ROW elements in a CONFIG root and writes them as UTF-8 under a fixed
        /// file name; FydeTzAssistHelper is built from the returned path.
        /// </summary>
        private string WriteFeeTableConfig(string rows)
        {
            var path = Path.Combine(_folder, "费用表调整配置.xml");
            File.WriteAllText(path, "<CONFIG>" + rows + "</CONFIG>", Encoding.UTF8);
            return path;
        }

        [Fact]
        public void FeeTableAdjustment_PicksTheRulesWhoseConditionListNamesTheCondition()
        {
            // Condition holds a |-separated list of parts, and each result string joins the rule's
            // raw Condition, TableName and BL with |, as in 建筑|装饰|措施费|0.95.
            var path = WriteFeeTableConfig(
                "<ROW Condition=\"建筑|装饰\" TableName=\"措施费\" BL=\"0.95\" />" +
                "<ROW Condition=\"安装\" TableName=\"其他费\" BL=\"1.1\" />" +
                "<ROW Condition=\"装饰\" TableName=\"规费\" BL=\"0.8\" />" +
                "<ROW Condition=\"建筑工程|市政\" TableName=\"措施费\" BL=\"0.9\" />");

            var helper = new FydeTzAssistHelper(path);

            // Results keep file order: both the two-part rule and the single-part rule naming 装饰
            // are returned, and rows for other conditions are left out.
            Assert.Equal(new[] { "建筑|装饰|措施费|0.95", "装饰|规费|0.8" }, helper.GetConfigs("装饰"));
            Assert.Equal(new[] { "安装|其他费|1.1" }, helper.GetConfigs("安装"));
            // "建筑工" is only a prefix of the part "建筑工程": no rule applies.
            Assert.Null(helper.GetConfigs("建筑工"));
        }

        /// <summary>
        /// Builds a MatchItem from a single 匹配 element; Use defaults to "true" so most cases test
        /// only the mode and the key.
        /// </summary>
        private static MatchItem Match(string mode, string key, string use = "true")
        {
            return new MatchItem(XElement.Parse(
                "<匹配 Match=\"" + mode + "\" Key=\"" + key + "\" Use=\"" + use + "\" />"));
        }

        [Fact]
        public void ExcelImportMatch_ContainsSameAndPatternModes()
        {
            // 包含 is a substring test and 相同 an exact comparison; 模式 is a regular expression, and
            // the anchored pattern accepts 量 plus at most three word characters, so 量清单 matches
            // while 工程量清单 fails at the ^ anchor.
            Assert.True(Match("包含", "编码").IsMatch("项目编码"));
            Assert.False(Match("相同", "编码").IsMatch("项目编码"));
            Assert.True(Match("相同", "编码").IsMatch("编码"));
            Assert.True(Match("模式", "^量(\\w{0,3})$").IsMatch("量清单"));
            Assert.False(Match("模式", "^量(\\w{0,3})$").IsMatch("工程量清单"));
        }

        [Fact]
        public void ExcelImportMatch_UnusedUnknownModeOrBadPatternNeverMatches()
        {
            // With Use false the item rejects even a matching header; an unknown mode such as 开头,
            // a pattern that does not compile, and a null header each give false rather than
            // throwing.
            Assert.False(Match("包含", "编码", "false").IsMatch("项目编码"));
            Assert.False(Match("开头", "项目").IsMatch("项目编码"));
            Assert.False(Match("模式", "(").IsMatch("("));
            Assert.False(Match("包含", "编码").IsMatch(null));
            // Use must parse as a boolean when the item is built: "1" makes construction throw
            // FormatException before IsMatch is ever called.
            Assert.Throws<FormatException>(() => Match("包含", "编码", "1"));
        }

        [Fact]
        public void ReportDatabase_InitCreatesTheReportTablesAndRebuildsTheFieldTables()
        {
            var dbFile = Path.Combine(_folder, "report.db");
            using (var write = new BatchAdodbWrite(dbFile))
            {
                // Execute creates the report tables; GetTableColomuns is compared in order, so it
                // must return the columns in the order the table declares them.
                new InitReportDb(write).Execute();

                Assert.True(write.IsExistTable("report_page"));
                Assert.True(write.IsExistTable("report_PJFenshuHz"));
                Assert.Equal(new[] { "a", "hscljg", "byscljg", "jsscljg" }, write.GetTableColomuns("report_FM"));
                Assert.Equal(new[] { "a", "project_index", "bh", "p", "Height" }, write.GetTableColomuns("equationOfGCFL"));

                // Run again, it keeps the placeholder rows but empties the rebuilt tables.
                write.DoPost("insert into report_page(a) values('p1')");
                // report_page is one of the tables that a second Execute keeps, report_FM one that
                // it rebuilds, so p1 survives the rerun and f1 is gone.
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

                // HSCLJG already exists as hscljg, so the name check ignores case and does not add
                // it twice; xh and mc are new and are appended in the given order.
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
                // SetFieldValue collects name/value pairs that GenerateInsertSQL then turns into
                // one INSERT statement for the named table.
                write.SetFieldValue("project_index", 7);
                // The apostrophe checks that the generated statement quotes text values so that
                // the value is read back unchanged.
                write.SetFieldValue("bh", "0101'A");
                write.DoPost(write.GenerateInsertSQL("equationOfGCFL"));

                // GetMaxId returns the largest project_index in the table: 7, from the single
                // inserted row.
                Assert.Equal(7, write.GetMaxId("equationOfGCFL", "project_index"));
                Assert.Equal("0101'A", write.GetTable("equationOfGCFL").Rows[0]["bh"]);

                // ClearTables only queues the delete: the row is still there until Plush runs the
                // queued statements.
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
                // The same object used through IBatchAdodbWrite: SetTableName picks the target
                // table and AddValue gathers the row's columns.
                IBatchAdodbWrite rows = write;
                rows.SetTableName("equationOfGCFL");
                rows.AddValue("project_index", 3);
                rows.AddValue("bh", "01'02");
                // A null value is written as SQL NULL and comes back as DBNull.Value.
                rows.AddValue("p", null);

                // ExecNonQuery returns true when it wrote a row and false when no values were
                // pending.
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
                // XtraPageViewControl is handed the tab control the test owns and disposes, and it
                // gives the same control back as PageControl.
                var pages = new RaldaZa.QD2013.XtraPageViewControl(tabs);

                // AddPage uses the caption both as the tab's text and as its tooltip, and stores
                // the second argument as the page's Tag.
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
            // Names are taken from the CREATE TABLE text with their double-quote, bracket or
            // backtick quoting removed; the comma inside numeric(18, 2) does not start a new
            // column, and the PRIMARY KEY and CONSTRAINT clauses give no names.
            var columns = SqlSegmentBuilder.GetSqlSegment(
                "CREATE TABLE t(\"id\" integer, [mc] text, `dw` text, je numeric(18, 2), PRIMARY KEY (id), CONSTRAINT u UNIQUE (mc))");

            Assert.Equal(new[] { "id", "mc", "dw", "je" }, columns);
            // Null create text gives an empty result rather than an exception.
            Assert.Empty(SqlSegmentBuilder.GetSqlSegment(null));
        }

        [Fact]
        public void ReportFieldSettings_LoadedFromXmlGiveEachFieldsFormula()
        {
            // The settings are serialised with XmlSerializer so that Load reads XML in exactly the
            // shape XmlSerializer writes for TableField.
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

            // GetInstance gives a shared manager; Load has to run before the lookups below, which
            // read from what it loaded.
            var manager = ReportInfoManager.GetInstance();
            manager.Load(path);

            // GetJSSByField finds the FL entry by TABLEMC, then the item by FIELDMC, and returns
            // that item's JSS text.
            Assert.Equal("sl*dj", manager.GetJSSByField("report_jsb", "je"));
            Assert.Equal(2, manager.GetFL("report_jsb").childItem.Count);
            // GetFL gives null for a table that has no entry, while GetJSSByField on that same
            // table throws NullReferenceException, so a caller that may ask about an unlisted
            // table can check GetFL first.
            Assert.Null(manager.GetFL("report_page"));
            Assert.Throws<NullReferenceException>(() => manager.GetJSSByField("report_page", "je"));
        }

        [Fact]
        public void BillUnitList_GivesTheRemarkAndTheUnitCategory_LaterEntriesWin()
        {
            string category;
            // Each entry has three |-separated fields; a first field of 1 supplies the remark and
            // 2 the category, and the last entry of each kind wins, so 新说明 replaces 旧说明 and 安装
            // replaces 土建, while the entry beginning with 3 changes neither.
            var remark = RaldaZa.QD2013.CommonUtils.DivQdDwList("1|m|旧说明#2|m|土建~1|m3|新说明@2|m3|安装，3|t|其他", out category);

            Assert.Equal("新说明", remark);
            Assert.Equal("安装", category);

            // Entries without three fields, and no text, give nothing.
            Assert.Equal("", RaldaZa.QD2013.CommonUtils.DivQdDwList("1|说明$2|m3|x|y", out category));
            Assert.Equal("", category);
            // Null input gives empty strings for both the return value and the out category.
            Assert.Equal("", RaldaZa.QD2013.CommonUtils.DivQdDwList(null, out category));
            Assert.Equal(string.Empty, category);
        }

        /// <summary>
        /// The ration-conversion settings are found by the ration code each item carries (Bh).
        /// </summary>
        [Fact]
        public void CrHsHelper_finds_an_item_by_its_ration_code()
        {
            // Load is given the parsed root element with two CrHsItem children; the second has no
            // code, and the lookups below concern only the coded one.
            var helper = new CrHsHelper();
            helper.Load(XElement.Parse("<Root><CrHsItem><Bh>A1-1</Bh><Mc>挖土方</Mc><Xs>1.2</Xs></CrHsItem><CrHsItem><Mc>无编码</Mc></CrHsItem></Root>"));

            Assert.True(helper.HasHsItem("A1-1"));
            Assert.Equal("挖土方", helper.GetHsItem("A1-1").Mc);
            // An unknown code and a null code both give null rather than throwing.
            Assert.Null(helper.GetHsItem("A1-2"));
            Assert.Null(helper.GetHsItem(null));
        }

        /// <summary>
        /// The ton conversions read from the settings are picked by their conversion group.
        /// </summary>
        [Fact]
        public void TonHsHelper_picks_the_loaded_items_of_one_group()
        {
            var helper = new TonHsHelper();
            // Items are read from inside Group elements and told apart by their HSGROP attribute;
            // the Type attribute comes back as the item's Name.
            helper.Load(XElement.Parse("<Root><Group><HsItem HSGROP=\"516A250\" match=\"C*\" Type=\"钢筋\" /><HsItem HSGROP=\"525A056\" Type=\"水泥\" /></Group></Root>"));

            var items = helper.GetHsItems("516A250");

            Assert.Single(items);
            Assert.Equal("钢筋", items[0].Name);
            // An unknown group gives an empty list, not null.
            Assert.Empty(helper.GetHsItems("000"));
        }

        /// <summary>
        /// A ton-conversion group applies to a ration inside its code range unless the exclusion
        /// range names it.
        /// </summary>
        [Fact]
        public void TonHsTzGroup_matches_rations_in_range_and_not_excluded()
        {
            // DeBmfw is a ~ range of ration codes and ExcludeFw removes A1-5 from it; both calls
            // pass C0001, which fits C*, so the ration code alone decides: A1-3 lies in the range,
            // A1-5 is excluded.
            var group = new TonHsTzGroup { DeBmfw = "A1-1~A1-9", ClBmfw = "C*", ExcludeFw = "A1-5" };

            Assert.True(group.IsMatch("A1-3", "C0001"));
            Assert.False(group.IsMatch("A1-5", "C0001"));
        }
        /// <summary>
        /// A project file registered for the history search is kept in the list file: read back
        /// it is the same entry, a second registration of that file name updates it, and removing
        /// it saves the list without it.
        /// </summary>
        [Fact]
        public void GcDataSearchConfig_keeps_registered_project_files_in_its_list_file()
        {
            // Works in its own folder outside _folder and deletes it in finally.
            var dir = Path.Combine(Path.GetTempPath(), "raldaza-gcsearch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var listFile = Path.Combine(dir, "list.json");
                var project = Path.Combine(dir, "教学楼.gc");
                File.WriteAllText(project, "x");

                // AppendByGcFile returns the new entry and saves the list; a second config on the
                // same list file registering the same project updates that entry, which is why
                // only one item is read back.
                var item = new GcDataSearchConfig(listFile).AppendByGcFile(project);
                var again = new GcDataSearchConfig(listFile);
                again.AppendByGcFile(project);

                var read = new GcDataSearchConfig(listFile);
                Assert.Single(read.Items);
                Assert.Equal(item.Id, read.Items[0].Id);
                // Name is the project file name without its extension, and Remark begins with
                // 导入于:.
                Assert.Equal("教学楼", read.Items[0].Name);
                Assert.StartsWith("导入于:", read.Items[0].Remark);

                // RemoveItem saves at once: a fresh config reading the list file sees no items.
                read.RemoveItem(read.Items[0]);
                Assert.Empty(new GcDataSearchConfig(listFile).Items);

                // A file that does not exist is not registered and no list file is written.
                var otherList = Path.Combine(dir, "other.json");
                Assert.Null(new GcDataSearchConfig(otherList).AppendByGcFile(otherList + ".gc"));
                Assert.False(File.Exists(otherList));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The rations of a bill item found by the history search are stored as JSON and read
        /// back whole: texts, numbers and their material lines.
        /// </summary>
        [Fact]
        public void QdInfo_rations_read_back_from_their_json()
        {
            // RationsAsJson serialises RationItems and ReadRationFromJson fills those of another
            // QdInfo; the round trip must keep doubles such as 0.01 exactly and keep the nested
            // ClItems.
            var qd = new QdInfo { BH = "010101001001", MC = "平整场地", DW = "m2" };
            qd.RationItems = new List<RationInfo>
            {
                new RationInfo
                {
                    BH = "A1-1", MC = "人工平整场地", DJ = 12.5, SL = 0.01, DWXS = 100,
                    ClItems = new List<ClInfo> { new ClInfo { BH = "00010101", MC = "综合工日" } }
                }
            };

            var read = new QdInfo();
            read.ReadRationFromJson(qd.RationsAsJson());

            var ration = read.RationItems.Single();
            Assert.Equal("A1-1", ration.BH);
            Assert.Equal(12.5, ration.DJ);
            Assert.Equal(0.01, ration.SL);
            Assert.Equal(100, ration.DWXS);
            Assert.Equal("综合工日", ration.ClItems.Single().MC);
        }

        /// <summary>
        /// A bill item stored without rations stands for one ration "X1" carrying its own
        /// quantity, price and unit.
        /// </summary>
        [Fact]
        public void QdInfo_without_rations_stands_for_one_ration()
        {
            // With no RationItems set, the bill item's own fields become the single ration's
            // values.
            var qd = new QdInfo { BH = "010101001001", MC = "平整场地", DW = "m2", SL = 3, DJ = 12.5 };

            // SL 3 becomes the text "3" in CJL, DJ and DW carry over, and DMQC joins BH, MC and DW
            // with single spaces.
            var ration = qd.GetRations().Single();

            Assert.Equal("X1", ration.ID);
            Assert.Equal("3", ration.CJL);
            Assert.Equal(12.5, ration.DJ);
            Assert.Equal("m2", ration.QDDW);
            Assert.Equal("010101001001 平整场地 m2", ration.DMQC);
        }
        /// <summary>
        /// The ration conversions of the settings file apply to the rations whose codes fall in a
        /// group's range and outside its exclusions; a ration's own conversion is found by code.
        /// </summary>
        [Fact]
        public void CgHsHelper_matches_groups_by_ration_code()
        {
            var file = Path.Combine(Path.GetTempPath(), "raldaza-cghs-" + Guid.NewGuid().ToString("N") + ".xml");
            // Bmfw lists a ~ range and a * wildcard separated by a comma; ExcludeFw removes A1-5
            // from the range.
            File.WriteAllText(file, "<Root><Group Name=\"土方\" Bmfw=\"A1-1~A1-9,A2-*\" ExcludeFw=\"A1-5\"><Item Name=\"运距\" Debh=\"A1-3\" Xs=\"1.05\" /></Group></Root>");
            try
            {
                var helper = new CgHsHelper(file);

                // A1-3 falls in A1-1~A1-9, A2-15 fits A2-*, and A1-5 is excluded so it matches no
                // group; every call passes null as the second argument.
                Assert.Single(helper.GetMatchedItems("A1-3", null));
                Assert.Single(helper.GetMatchedItems("A2-15", null));
                Assert.Empty(helper.GetMatchedItems("A1-5", null));
                // GetItemByRationBh looks an Item up by its Debh attribute: A1-3 has one and comes
                // back with the 1.05 from the file, while A1-4 has none although it lies in the
                // group's range.
                Assert.Equal(1.05, helper.GetItemByRationBh("A1-3").Xs);
                Assert.Null(helper.GetItemByRationBh("A1-4"));
            }
            finally
            {
                File.Delete(file);
            }
        }
        /// <summary>
        /// A bill entry of the conversion settings applies to the rations in its range DERANGE
        /// (it threw before: the parsed range was never made), and a changed range is read anew.
        /// </summary>
        [Fact]
        public void GrQd_matches_rations_in_its_range()
        {
            var qd = new GrQd { BH = "010101001", DERANGE = "A1-1~A1-9" };

            Assert.True(qd.IsMatch("A1-2"));
            Assert.False(qd.IsMatch("B1-2"));

            // B1-* is the wildcard form of a range: any code beginning B1- is accepted.
            qd.DERANGE = "B1-*";
            Assert.True(qd.IsMatch("B1-2"));
        }

        [Fact]
        public void FileAdjustment_TickedAloneInItsMutualGroup_StaysTicked_AndAnotherTickedOneIsTurnedDown()
        {
            var document = new RaldaZa.QD2013.Model.Document();
            // Both items share MutualID M and the same Document, so each can reach the other
            // through the document's WjtzXms list.
            var first = new WjtzXm { ID = "1", Name = "甲", MutualID = "M", IsExec = true, Document = document };
            var second = new WjtzXm { ID = "2", Name = "乙", MutualID = "M", Document = document };
            document.WjtzXms.Add(first);
            document.WjtzXms.Add(second);
            // A WinForms timer ticks through the UI message loop, which a modal message box keeps
            // pumping; each tick clicks the first button of any visible form whose type name is
            // MessageBoxForm, so a dialog shown by CheckExclusion is answered.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                        box.Controls.OfType<System.Windows.Forms.Button>().First().PerformClick();
                };
                timer.Start();
                // first is the only ticked item in group M, so it stays ticked.
                first.CheckExclusion(true);
                Assert.True(first.IsExec);

                // Ticking second as well puts two ticked items in the group; after
                // CheckExclusion(true) second ends up unticked.
                second.IsExec = true;
                second.CheckExclusion(true);
            }
            Assert.False(second.IsExec);
        }
    }
}
