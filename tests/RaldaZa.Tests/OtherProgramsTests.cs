/*
 * Tests for the bid-evaluation side of the program: ID generation, bill-row flags, catalog
 * filtering, supplement Excel templates, evaluations, controllers, settings forms and reports.
 * Most tests write small exchange files to the temp folder through WriteExchangeFile, with items
 * built by Item. They open a tender and one or more bids through EvaluationController or QbUtils,
 * run one evaluation or controller, and check its messages, view models or report rows. Several
 * tests set static state (CommonStatus, DbHelper.DatabasePath, a registered IEditDocumentService)
 * and put it back in finally blocks. Tests that export from a live project use helpers from other
 * test classes to open and close the workspace.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using System;
using CancellationToken = System.Threading.CancellationToken;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using QB.Core.DataModels;
using QB.Core.Helpers;
using QB.Model.FJ;
using QB.Model;
using RaldaZa.Framework.Core.Common;
using RaldaZa.QD2013.QDBusiness.Qb;
using RaldaZa.QD2013.QDBusiness.Utils;
using RaldaZa.QD2013;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// Each test deletes the files it writes in a finally block, so a failed assertion still cleans
    /// up. TempPath folders and the Excel template are the exception and stay on disk.
    /// </summary>
    public class OtherProgramsTests
    {
        /// <summary>
        /// Makes 5000 IDs in a tight loop, which is more than one second's share of sequence
        /// numbers, so the generator must roll into the next second without repeating or going
        /// backwards.
        /// </summary>
        [Fact]
        public void UniqueIds_StayUniqueWhenManyAreMadeInOneSecond()
        {
            // Uniqueness is checked against every ID seen so far, not only the previous one.
            var seen = new System.Collections.Generic.HashSet<long>();
            // Starts below any valid ID, so the first comparison always passes.
            long last = -1;
            // More than the 4096 sequence numbers one second holds: the next second is taken.
            for (int i = 0; i < 5000; i++)
            {
                long id = UniqueSequenceGUID.NewId();
                // Strictly greater: an equal ID would fail here even before the set check.
                Assert.True(id > last);
                // HashSet.Add returns false for a value already present, which catches a repeat
                // that is not adjacent.
                Assert.True(seen.Add(id));
                last = id;
            }
        }

        /// <summary>
        /// A type-5 row is a bill item only when its XElement carries the 定额 attribute with the
        /// value used here. Without an XElement it is not one.
        /// </summary>
        [Fact]
        public void BillRow_Type5IsBillOrQuotaByItsDingeAttribute()
        {
            // With the attribute set, IsQdx is true and IsDex is false, so the two checks do not
            // both hold for one row.
            var row = new XmItem { Lx = "5", XElement = new XElement("XmItem", new XAttribute("定额", "qingdan")) };
            Assert.True(row.IsQdx());
            Assert.False(row.IsDex());
            // The same type with no XElement at all gives false, so the answer comes from the
            // attribute and not from Lx alone.
            Assert.False(new XmItem { Lx = "5" }.IsQdx());
        }

        /// <summary>
        /// IsQdDeZx depends on both the row's 是否归到独立子项 attribute and the static
        /// CurrentCalNodeTag.IsQdfOpen flag. The test checks the row with the flag off and with it
        /// on.
        /// </summary>
        [Fact]
        public void BillRow_WithBillFeesOnGoesToItsOwnSubItemOnlyWhenMarked()
        {
            var row = new XmItem { Lx = "5", XElement = new XElement("XmItem", new XAttribute("是否归到独立子项", "否")) };
            // With the default tag (flag off), a row marked 否 still counts.
            Assert.True(row.IsQdDeZx());
            // Global state: this assignment is seen by any code that reads CommonStatus during the
            // try.
            CommonStatus.CurrentCalNodeTag = new CalNodeTag { IsQdfOpen = true };
            try
            {
                // With the flag on, the 否 mark now excludes the row.
                Assert.False(row.IsQdDeZx());
                // A row with no XElement, and so no mark, still counts with the flag on.
                Assert.True(new XmItem { Lx = "5" }.IsQdDeZx());
            }
            finally { CommonStatus.CurrentCalNodeTag = new CalNodeTag(); }
        }

        /// <summary>
        /// The 序号 extension property is not stored on the row. It is read from the code in BH, even
        /// though the attribute itself is empty.
        /// </summary>
        [Fact]
        public void BillRow_SerialNumberIsTheGroupReadFromTheCode()
        {
            // The attribute exists but is empty, so any value returned must come from BH.
            var row = new XmItem { BH = "0101010010002", XElement = new XElement("XmItem", new XAttribute("序号", "")) };
            object ret = null;
            // Returns true and fills ret. Assert.Equal compares the boxed value through Equals, so
            // ret must be an int 2; a long or the string "2" would fail.
            Assert.True(row.GetExtPropValue("序号", ref ret));
            Assert.Equal(2, ret);
            // A code ending in 0099 yields -1 from GetQdXh, the value this method gives when it
            // finds no group.
            Assert.Equal(-1, new XmItem { BH = "0101010010099" }.GetQdXh());
        }
        /// <summary>
        /// GetByType filters catalogs by ElementType, and ElementType.All returns every catalog in
        /// the list's order.
        /// </summary>
        [Fact]
        public void BidCatalogs_PickedByElementType_AllTakesEveryCatalog()
        {
            // Two catalogs with different element types, so a filter that ignored the type would
            // return both.
            var fee = new Catalog { MC = "非竞争费", ElementType = ElementType.NonCompeteFee };
            var reserve = new Catalog { MC = "暂列金额", ElementType = ElementType.ReserveFee };
            var catalogs = new System.Collections.Generic.List<Catalog> { fee, reserve };
            // Only the reserve catalog matches ReserveFee. The expected array also fixes that
            // nothing else is returned.
            Assert.Equal(new[] { reserve }, QB.Core.Common.ElmentExption.GetByType(catalogs, ElementType.ReserveFee));
            // All keeps the input order: fee first, then reserve.
            Assert.Equal(new[] { fee, reserve }, QB.Core.Common.ElmentExption.GetByType(catalogs, ElementType.All));
        }

        /// <summary>
        /// Each call makes a new folder named with a GUID, so two calls never share a path, even
        /// with the same file name. The folder is not removed afterwards.
        /// </summary>
        private static string TempPath(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "raldaza-other-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// Builds a SQLite database with two template rows and a workbook with a marker row, a
        /// header and item rows. It then checks that ExcelHelper finds the header under the marker
        /// and maps its columns to the template's fields.
        /// </summary>
        [Fact]
        public void SupplementExcel_ReadsTheTemplateFromTheDatabaseAndMapsTheHeaderUnderTheMarker()
        {
            // The template table lives in a temporary database file that DbHelper is pointed at
            // below.
            string db = TempPath("QbData.db");
            // CreateFile makes an empty SQLite file, so the table must be created before any
            // insert.
            SQLiteConnection.CreateFile(db);
            using (var connection = new SQLiteConnection("Data Source=" + db))
            {
                connection.Open();
                // The table has only the two columns ExcelHelper reads here: NAME for lookup by
                // name, and ZYL holding a JSON config.
                var create = new SQLiteCommand("CREATE TABLE T_SupplementDataTemplate (NAME TEXT, ZYL TEXT)", connection);
                create.ExecuteNonQuery();
                foreach (string name in new[] { "主要项目", "主要材料" })
                {
                    var insert = new SQLiteCommand("INSERT INTO T_SupplementDataTemplate (NAME, ZYL) VALUES (@name, @zyl)", connection);
                    insert.Parameters.AddWithValue("@name", name);
                    // Fields map a property name (MC, DW) to the header text it matches. Idents
                    // give the name, the key text of the marker row and the match text. Both
                    // template rows share the same fields and differ only in the ident built from
                    // the name.
                    insert.Parameters.AddWithValue("@zyl", "{\"Fields\":[{\"Name\":\"MC\",\"Match\":\"名称\"},{\"Name\":\"DW\",\"Match\":\"单位\"}],"
                        + "\"Idents\":[{\"Name\":\"" + name + "\",\"Key\":\"" + name + "表\",\"Match\":\"" + name + "\"}]}");
                    insert.ExecuteNonQuery();
                }
            }
            // DbHelper.DatabasePath is static, so every later call in the process reads this
            // temporary database until something sets it again.
            DbHelper.DatabasePath = db;

            // The workbook is written to a fresh temp folder, so reruns do not collide.
            string book = TempPath("zy.xlsx");
            var workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("表1");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("说明");
            // The marker sits in column 1 with a space inside it. It still matches the key 主要项目表
            // once spaces are dropped.
            sheet.CreateRow(1).CreateCell(1).SetCellValue("主要项目 表");
            IRow header = sheet.CreateRow(2);
            header.CreateCell(0).SetCellValue("序号");
            header.CreateCell(1).SetCellValue("名称");
            header.CreateCell(3).SetCellValue("单位");
            // Rows 3 and 5 carry the type text in column 0; these are the type rows that open
            // items.
            sheet.CreateRow(3).CreateCell(0).SetCellValue("主要项目表");
            sheet.CreateRow(4).CreateCell(1).SetCellValue("土方");
            // The last type row has nothing under it; it still counts as opening an item in the
            // count checked below.
            sheet.CreateRow(5).CreateCell(0).SetCellValue("主要项目表");
            using (var stream = File.Create(book))
                workbook.Write(stream);

            // ExcelHelper reads the file from this path, so the workbook must be written and the
            // stream closed first.
            var helper = new ExcelHelper(book);
            // The config is looked up by the NAME column of the database, not by anything in the
            // workbook.
            SupplementDataConfig config = helper.GetDataConfig("主要项目");
            // The dictionary is keyed by column index, so the keys show where each header was
            // found.
            Dictionary<int, Field> fields = helper.GetDataFields(config);

            // The marker row (spaces dropped) is row 1, so row 2 is the header: 名称 at column 1,
            // 单位 at column 3; 序号 has no field.
            Assert.Equal(new[] { 1, 3 }, new List<int>(fields.Keys).ToArray());
            Assert.Equal("MC", fields[1].Name);
            Assert.Equal("DW", fields[3].Name);
            // A name with no row in the template table gives null rather than throwing.
            Assert.Null(helper.GetDataConfig("其他"));
            // Rows from the header on: each type row opens one item (the header row opens none).
            Assert.Equal(2, helper.GetZyItems("1").Count);
        }

        /// <summary>
        /// GetAllNotValidModel builds the reason text for an invalid bidder from its name and
        /// ResultTypeName.
        /// </summary>
        [Fact]
        public void NegativeDeviationList_NamesWhatAnInvalidBidderLacks()
        {
            var bidder = new QB.Core.DataModels.BJBidderCompareDataModel { Name = "甲", IsValid = false };
            // When ResultTypeName is the name of a known AmountCompareType value, the text gives a
            // description of that value.
            bidder.ResultTypeName = QB.Core.DataModels.AmountCompareType.GCLQDQKTBR.ToString();
            Assert.Equal("投标单位:甲,工程量清单缺失", bidder.GetAllNotValidModel());
            // Any other text is shown as it is, after the 说明: label.
            bidder.ResultTypeName = "报价为空";
            Assert.Equal("投标单位:甲,说明:报价为空", bidder.GetAllNotValidModel());
            // A valid bidder gives an empty string whatever its ResultTypeName holds.
            bidder.IsValid = true;
            Assert.Equal(string.Empty, bidder.GetAllNotValidModel());
        }

        /// <summary>
        /// Builds a bill item whose total is quantity × price. For 80 and 32, HJ is 2560. Tests
        /// that need a wrong total overwrite HJ afterwards.
        /// </summary>
        internal static QDXM Item(string code, string name, decimal quantity, decimal price)
        {
            return new QDXM { XMBM = code, XMMC = name, JLDW = "m3", GCSL = quantity, ZHDJ = price, HJ = quantity * price };
        }

        /// <summary>
        /// An exchange file with one unit project and one section holding the items.
        /// </summary>
        internal static string WriteExchangeFile(string name, params QDXM[] items)
        {
            // Wraps all the items in one section named 土石方工程. Tests that need several sections
            // call the other overload directly.
            return WriteExchangeFile(name, new FBGC { FBGCMC = "土石方工程", Items = items.Cast<object>().ToArray() });
        }

        /// <summary>
        /// Writes a project with one unit project (BH 1, 土建工程) holding the given sections, and
        /// returns the path. The caller deletes the file.
        /// </summary>
        private static string WriteExchangeFile(string name, params FBGC[] sections)
        {
            // The GUID in the name keeps two files with the same name argument apart, as with the
            // two "bid" files written in one test.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + ".xml");
            // The project, unit and section names are fixed, so message texts such as 土建工程/砌筑工程
            // can be checked exactly.
            var file = new GCZJWJ
            {
                GCMC = "教学楼",
                DWGC = new[] { new DWGC { BH = "1", DWGCMC = "土建工程", FBGC = sections } }
            };
            // The file is written through the same ParseService the evaluations later parse with.
            ParseService.WriteToDocument(file, path);
            return path;
        }

        /// <summary>
        /// Runs one evaluation by name over one tender and one bid, and returns the messages of its
        /// only bidder result.
        /// </summary>
        private static string[] Messages(string tender, string bid, string evaluation)
        {
            // Default options and amplitude settings, no cancellation. The null argument leaves
            // that input unset.
            EvaluationResult result = QbUtils.GetReportOnly(tender, bid, null, new QbOptions(), new ZYItemsAmplitudeSetting(), evaluation, CancellationToken.None);
            Assert.Equal(evaluation, result.Name);
            // Single() fails the test if the evaluation reports more or fewer than one bidder
            // result.
            return result.Results.Single().Results.Select(r => r.Message).ToArray();
        }

        /// <summary>
        /// Answers the next file dialogs (Mono's own dialog windows) with the paths in turn, as a user types them.
        /// </summary>
        private static Timer AnswerFileDialogs(params string[] paths)
        {
            // Remembers dialogs already answered, so a dialog still open on the next tick is not
            // typed into twice.
            var answered = new System.Collections.Generic.List<Form>();
            // A Windows Forms timer raises Tick on the UI thread's message loop, which keeps
            // running while a modal dialog is shown. The callback can therefore reach the dialog's
            // controls while the code under test is blocked in it.
            var timer = new Timer { Interval = 50 };
            // Each tick answers at most one dialog. If no new dialog is open yet, it returns and
            // tries again 50 ms later.
            timer.Tick += (sender, e) =>
            {
                // Matches by the class name DialogForm, and only forms that are visible and not
                // yet answered.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible && !answered.Contains(f));
                // No dialog open yet: wait for the next tick.
                if (form == null) return;
                answered.Add(form);
                // The timer stops once the last path is handed out. This tick still fills in and
                // clicks the last dialog below.
                if (answered.Count == paths.Length) timer.Stop();
                // The form's private owner field holds the FileDialog object whose controls are
                // filled in next.
                object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // The control fields are read from FileDialog, not from the form, because they
                // live on the dialog object.
                var fields = typeof(FileDialog);
                ((ComboBox)fields.GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = paths[answered.Count - 1];
                ((Button)fields.GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            };
            // The timer starts before the caller opens any dialog, so a dialog shown straight away
            // is picked up within one interval.
            timer.Start();
            // Returned so the caller can dispose it with using once the dialog work is done.
            return timer;
        }

        /// <summary>
        /// The tender has two sections, and the bid keeps the first and swaps the second for
        /// another. The first bid item's total is also off by 40.
        /// </summary>
        [Fact]
        public void Evaluations_FindATotalThatIsNotQuantityTimesPrice_AndASectionTheBidLacksOrAdds()
        {
            // Same quantity and price as the tender's item, but HJ set to 2600 instead of 80 × 32
            // = 2560.
            QDXM wrongTotal = Item("010101002001", "挖一般土方", 80m, 32m);
            wrongTotal.HJ = 2600m;
            // The tender's sections are 土石方工程 and 砌筑工程.
            string tender = WriteExchangeFile("tender", new FBGC { FBGCMC = "土石方工程", Items = new object[] { Item("010101002001", "挖一般土方", 80m, 32m) } },
                new FBGC { FBGCMC = "砌筑工程", Items = new object[] { Item("010401001001", "砖基础", 20m, 410m) } });
            // The bid keeps 土石方工程, has no 砌筑工程 and adds 混凝土工程 with no items, so a section is
            // compared by name even when it is empty.
            string bid = WriteExchangeFile("bid", new FBGC { FBGCMC = "土石方工程", Items = new object[] { wrongTotal } },
                new FBGC { FBGCMC = "混凝土工程", Items = new object[0] });
            try
            {
                // Only the mismatched item is reported. The message gives the product (2560) and
                // the stated total (2600).
                Assert.Equal(new[] { "清单金额与单价×工程量不等：010101002001 挖一般土方，80×32=2560，合价2600" }, Messages(tender, bid, "报价一致性"));
                // Missing and added sections are named by their unit/section path: missing first,
                // then added.
                Assert.Equal(new[] { "投标文件缺少：土建工程/砌筑工程", "投标文件多出：土建工程/混凝土工程" }, Messages(tender, bid, "组价评标"));
            }
            finally
            {
                File.Delete(tender);
                File.Delete(bid);
            }
        }

        /// <summary>
        /// A new ProjectSettings lists seven evaluations in a fixed order, with two decimals for
        /// the calculation template. The template's add and remove commands name and drop items.
        /// </summary>
        [Fact]
        public void NewProjectSettings_ListTheEvaluationsTheControllerRuns_AndTheDefaultTemplatesAddCommandNamesItsItems()
        {
            var settings = new QB.Main.Modules.Domain.ProjectSettings();
            // Compared as sequences, so both the names and their order are fixed.
            Assert.Equal(new[] { "清单评审", "组价评标", "主要项目评审", "主要材料评审", "报价一致性", "报价汇总", "标价偏差" }, settings.EvalItems.Select(e => e.Name));
            Assert.Equal("QB.Core.Evaluations.CompareQdEvaluation", settings.EvalItems[0].FullClassName);
            // The calculation template defaults to two decimals.
            Assert.Equal(2, settings.CalcTemplate.Decimals);

            // The view model works on the settings' own template, so its commands change
            // settings.CalcTemplate directly.
            var view = new QB.Core.ViewModels.CalcTemplateViewModel { calcItem = settings.CalcTemplate };
            // Each add gives the next variable name: @1, then @2.
            view.AddItemCommand.Execute(null);
            view.AddItemCommand.Execute(null);
            Assert.Equal(new[] { "@1", "@2" }, settings.CalcTemplate.CalcItems.Select(i => i.Variable));
            // Removing acts on SelectedItem, so the first item is selected first.
            view.SelectedItem = settings.CalcTemplate.CalcItems[0];
            // After the removal the remaining item keeps @2. Variables are not renumbered, so
            // formulas that refer to @2 still point at the same item.
            view.RemoveItemCommand.Execute(null);
            Assert.Equal("@2", settings.CalcTemplate.CalcItems.Single().Variable);
        }

        [Fact]
        public void ControlPriceCalculation_WorksOutEachItemFromTheItemsItsFormulaNames()
        {
            // Starts from the default template; the test expects the three items added below to be
            // @1, @2 and @3.
            var template = QB.Main.Modules.Domain.CalcTemplate.DefaultCalcTemplate();
            template.CalcItems.Add(new QB.Main.Modules.Domain.CalcItem { Name = "分部分项工程费", Expression = "1000" });
            template.CalcItems.Add(new QB.Main.Modules.Domain.CalcItem { Name = "措施项目费", Expression = "@1*0.1" });
            template.CalcItems.Add(new QB.Main.Modules.Domain.CalcItem { Name = "招标控制价", Expression = "@1+@2" });
            // SetExpressionNames must run after the items are added, so their @n names exist
            // before any formula is evaluated.
            template.SetExpressionNames();
            // The view model shares the template's item list, so values set by the controller show
            // on the template's items.
            var templateView = new QB.Core.ViewModels.ZDKZJCalcTemplateViewModel { CalcItems = template.CalcItems };
            // CalcController is looked up by name in the assembly of EvaluationController.
            Type type = typeof(QB.Core.Controllers.EvaluationController).Assembly.GetType("QB.Core.Controllers.CalcController");
            // The constructor is reached through reflection, including non-public ones. The second
            // of its four arguments is the template view, and the others are null.
            object controller = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { null, templateView, null, null }, null);
            // Initialize and then Run, in that order, before any value is read.
            type.GetMethod("Initialize").Invoke(controller, null);
            type.GetMethod("Run").Invoke(controller, null);
            // 1000; then @1 × 0.1 = 100; then @1 + @2 = 1100.
            Assert.Equal(new[] { 1000m, 100m, 1100m }, template.CalcItems.Select(i => Convert.ToDecimal(i.Value)));

            // Changing item 0's expression updates its own value at once, without Update.
            template.CalcItems[0].Expression = "2000";
            Assert.Equal(2000m, Convert.ToDecimal(template.CalcItems[0].Value));
            // @9 names no item, so the value becomes the text #NAME? instead of a number.
            template.CalcItems[2].Expression = "@9";
            Assert.Equal("#NAME?", template.CalcItems[2].Value);
            // Update works out again the items that depend on others: @2 becomes 2000 × 0.1 = 200.
            type.GetMethod("Update").Invoke(controller, null);
            Assert.Equal(200m, Convert.ToDecimal(template.CalcItems[1].Value));
        }

        /// <summary>
        /// Exports the same project twice through the program's own export command: once with
        /// cement at 450 as the tender, then at 480 as the bid. The major-material evaluation must
        /// report the changed price.
        /// </summary>
        [Fact]
        public void MajorMaterialEvaluation_OnTheProgramsOwnExports_ListsTheMaterialTheBidPricedOtherwise()
        {
            // Opens the shown application window that the export command needs; it is closed again
            // in finally.
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The cement item object is kept, so changing DJ after the first export changes the
            // project the second export writes.
            var cement = new RaldaZa.QD2013.Model.HLItem { BH = "0401031", MC = "水泥", DW = "t", DJ = 450, SL = 0.31 };
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app, cement);
            // Both export paths are unique temp files, deleted in finally whether or not the
            // exports succeed.
            string tender = Path.Combine(Path.GetTempPath(), "raldaza-qb-tender-" + Guid.NewGuid().ToString("N") + ".xml");
            string bid = Path.Combine(Path.GetTempPath(), "raldaza-qb-bid-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // The tender is exported, then the bid from the same project with another cement price.
                WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.导出业绩备案导则", workspace), form => ExchangeFileExportTests.AnswerOptions(form, tender));
                // The only change between the two exports is the cement unit price.
                cement.DJ = 480;
                WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.导出业绩备案导则", workspace), form => ExchangeFileExportTests.AnswerOptions(form, bid));

                // Assert.Single also checks that the evaluation reports nothing else.
                string message = Assert.Single(Messages(tender, bid, "主要材料评审"));
                Assert.Contains("0401031 水泥，招标450，投标480", message);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(tender);
                File.Delete(bid);
            }
        }

        /// <summary>
        /// Exports the project as tender at 450 and as bid at 430, and checks the amount summary
        /// for the bid.
        /// </summary>
        [Fact]
        public void AmountEvaluation_OnTheProgramsOwnExports_SumsTheBidsPricesPerUnitAndInAll()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            // The wall project's section 分项1 holds a single bill item; Single fails if it holds
            // more.
            var wall = CatalogCommandsTests.Find(workspace, "分项1").XmItems.OfType<RaldaZa.QD2013.Model.XmItem>().Single();
            // The tender is priced at 450 per unit before the first export.
            wall.DJ = 450;
            string tender = Path.Combine(Path.GetTempPath(), "raldaza-qb-tender-" + Guid.NewGuid().ToString("N") + ".xml");
            string bid = Path.Combine(Path.GetTempPath(), "raldaza-qb-bid-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // The tender is exported, then the bid from the same project with another wall price (12 × 430).
                WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.导出业绩备案导则", workspace), form => ExchangeFileExportTests.AnswerOptions(form, tender));
                wall.DJ = 430;
                WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.导出业绩备案导则", workspace), form => ExchangeFileExportTests.AnswerOptions(form, bid));

                // Runs the 报价汇总 evaluation on its own, with default options.
                EvaluationResult result = QbUtils.GetReportOnly(tender, bid, null, new QbOptions(), new ZYItemsAmplitudeSetting(), "报价汇总", CancellationToken.None);
                // The rows come from the evaluation's view model, not from its messages.
                var rows = ((QB.Core.ViewModels.CompareAmountViewModel)result.Evaluation.ViewModel).AmountCompareDataModels;
                AmountCompareDataModel row = Assert.Single(rows);
                // One bidder row whose total is 12 × 430 = 5160.
                Assert.Equal(5160m, row.TotalPrice);
                Assert.Equal(5160m, Assert.Single(row.Column).TotalPrice);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(tender);
                File.Delete(bid);
            }
        }

        /// <summary>
        /// Exports a tender and two bids, then runs 标价偏差 through the lite report entry point. Each
        /// bid's total, its deviation from the mean and a risk value are checked.
        /// </summary>
        [Fact]
        public void PriceDeviationEvaluation_OnTheProgramsOwnExports_GivesEachBidsTotalAndItsDeviationFromTheMean()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = WorkspaceCommandsTests.ProjectWithWall(app);
            var wall = CatalogCommandsTests.Find(workspace, "分项1").XmItems.OfType<RaldaZa.QD2013.Model.XmItem>().Single();
            wall.DJ = 450;
            string tender = Path.Combine(Path.GetTempPath(), "raldaza-qb-tender-" + Guid.NewGuid().ToString("N") + ".xml");
            string bid = Path.Combine(Path.GetTempPath(), "raldaza-qb-bid-" + Guid.NewGuid().ToString("N") + ".xml");
            string bid2 = Path.Combine(Path.GetTempPath(), "raldaza-qb-bid2-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // The tender, then two bids from the same project: 12 × 430 = 5160 and 12 × 470 = 5640 (mean 5400).
                WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.导出业绩备案导则", workspace), form => ExchangeFileExportTests.AnswerOptions(form, tender));
                wall.DJ = 430;
                WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.导出业绩备案导则", workspace), form => ExchangeFileExportTests.AnswerOptions(form, bid));
                wall.DJ = 470;
                WorkspaceCommandsTests.RunAnswered(() => CatalogCommandsTests.Run("工程.导出业绩备案导则", workspace), form => ExchangeFileExportTests.AnswerOptions(form, bid2));

                // The first input file is passed as the tender and the next two as bids.
                var options = new QB.Core.QbReportOptions { InputFiles = new List<string> { tender, bid, bid2 } };
                // Uses the default major-item and major-material options.
                EvaluationResult result = QB.App.Lite.QbReportOnly.ExportOnly(options, QB.Core.MajorItemOptions.Default, QB.Core.MajorMaterialOptions.Default, "标价偏差");
                var rows = ((QB.Core.ViewModels.CompareBjpcViewModel)result.Evaluation.ViewModel).Bjpcs;
                // The rows follow the bid order of the inputs.
                Assert.Equal(new[] { 5160m, 5640m }, rows.Select(r => r.Pc));
                // (5160 − 5400) / 5400 = −0.0444, shown as -4.44%. The second bid deviates by the
                // same amount the other way.
                Assert.Equal(new[] { "-4.44%", "4.44%" }, rows.Select(r => r.PtageStr));
                // ControlRisk is the row's Max minus the bid's total, formatted with two decimals.
                // The test reads Max back rather than fixing its value.
                Assert.Equal((decimal.Parse(rows[0].Max) - 5160m).ToString("f2"), rows[0].ControlRisk);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                File.Delete(tender);
                File.Delete(bid);
                File.Delete(bid2);
            }
        }

        /// <summary>
        /// Fills the bid-check settings form, saves it, and checks the values written on the unit
        /// project. A new form on the same workspace must then show the saved values again.
        /// </summary>
        [Fact]
        public void BidCheckSettings_SaveSetsTheRangesAndFlagsOnTheUnitProject_AndTheFormShowsThemAgain()
        {
            // The workspace is saved under a unique temp path with the program's document
            // extension.
            string path = Path.Combine(Path.GetTempPath(), "raldaza-qbset-" + Guid.NewGuid().ToString("N") + RaldaZa.QD2013.Model.FileExtension.Document_Ex);
            DocumentWorkspace workspace = CatalogCommandsTests.NewWorkspace(path);
            var unit = (RaldaZa.QD2013.Model.Dwgc)CatalogCommandsTests.Find(workspace, "单位1");
            // The form is shown so its controls are created and the button click runs the save.
            using (var form = new RaldaZa.QD2013.QDBusiness.投标检测.CheckProjectByQbSettingForm(workspace))
            {
                // Init loads the unit's current values into the controls before any text is typed.
                form.Init();
                form.Show();
                // Finds a control by name anywhere in the form's control tree; Single fails if the
                // name is missing or repeated.
                Func<string, Control> control = name => form.Controls.Find(name, true).Single();
                control("textBox_FBFXXT").Text = "5";
                control("textBox_FBFXST").Text = "8";
                control("textBox_ZYCLXT").Text = "3";
                control("textBox_ZYCLST").Text = "6";
                ((CheckBox)control("checkBox1")).Checked = true;
                ((RadioButton)control("radioButton_金额")).Checked = true;
                ((Button)control("btn_SettingMain")).PerformClick();
            }
            // The two typed section ranges are stored with a ≤ prefix. The measure ranges, left
            // untyped, are stored as ≤0.
            Assert.Equal(new[] { "≤5", "≤8", "≤0", "≤0" }, new[] { unit.ImportantProjectsDown, unit.ImportantProjectsUp, unit.MeasureProjectDown, unit.MeasureProjectUp });
            // The material ranges are stored as typed, without a prefix.
            Assert.Equal(new[] { "3", "6" }, new[] { unit.Qb_ZYCLXB, unit.Qb_ZYCLXT });
            // The checkbox sets two flags, and the amount radio button sets the amount flag.
            Assert.True(unit.QBT_ZCJJF && unit.QDEvaluationStr && unit.QBT_ZYJFSP_JE);
            // The rate flag is off because the amount radio button was chosen.
            Assert.False(unit.QBT_ZYJFSP_FL);

            // A second form on the same workspace reads the stored values back.
            using (var form = new RaldaZa.QD2013.QDBusiness.投标检测.CheckProjectByQbSettingForm(workspace))
            {
                form.Init();
                // The stored text is shown with its prefix in the text box.
                Assert.Equal("≤5", form.Controls.Find("textBox_FBFXXT", true).Single().Text);
                Assert.True(((CheckBox)form.Controls.Find("checkBox1", true).Single()).Checked);
            }
        }

        /// <summary>
        /// Saves once with a typed value, then opens and saves again without typing. The stored
        /// range must keep a single ≤ and not gain a second one.
        /// </summary>
        [Fact]
        public void BidCheckSettings_SavedAgainAfterReopening_KeepTheirOneRangePrefix()
        {
            string path = Path.Combine(Path.GetTempPath(), "raldaza-qbset-" + Guid.NewGuid().ToString("N") + RaldaZa.QD2013.Model.FileExtension.Document_Ex);
            DocumentWorkspace workspace = CatalogCommandsTests.NewWorkspace(path);
            var unit = (RaldaZa.QD2013.Model.Dwgc)CatalogCommandsTests.Find(workspace, "单位1");
            // The null pass stands for reopening and saving with the loaded values untouched.
            foreach (string typed in new[] { "5", null })
                using (var form = new RaldaZa.QD2013.QDBusiness.投标检测.CheckProjectByQbSettingForm(workspace))
                {
                    form.Init();
                    form.Show();
                    // Text is typed only on the first pass.
                    if (typed != null)
                        form.Controls.Find("textBox_FBFXXT", true).Single().Text = typed;
                    ((Button)form.Controls.Find("btn_SettingMain", true).Single()).PerformClick();
                }
            // After two saves the values are still ≤5 and ≤0, each with one prefix.
            Assert.Equal(new[] { "≤5", "≤0" }, new[] { unit.ImportantProjectsDown, unit.MeasureProjectDown });
        }
        /// <summary>
        /// Runs the price-consistency controller over a bid whose second item has a wrong total.
        /// The test checks the shown rows, the report and Shutdown.
        /// </summary>
        [Fact]
        public void UniformityController_ShowsEachBidsMismatchedItemsWithTheirCoefficient_AndReportsThem()
        {
            QDXM wrongTotal = Item("010101002001", "挖一般土方", 80m, 32m);
            wrongTotal.HJ = 2600m;
            string tender = WriteExchangeFile("tender", Item("010101001001", "平整场地", 120m, 5.5m), Item("010101002001", "挖一般土方", 80m, 32m));
            string bid = WriteExchangeFile("bid", Item("010101001001", "平整场地", 120m, 5.5m), wrongTotal);
            try
            {
                // Open parses the tender and the bids and links them into one DocumentRoot.
                DocumentRoot root = new QB.Core.Controllers.EvaluationController(new ParseService()).Open(tender, new[] { bid });
                // The controller must be initialized with the root before it can run.
                var controller = new QB.Core.Controllers.CompareBjUtyController();
                controller.Initialize(root);
                // Set before RunOnly, so the run uses it.
                controller.IsSelectedDatum = true;
                // RunOnly computes the results; Show builds the view model read below.
                controller.RunOnly();

                // Only the mismatched item has a row; the matching 平整场地 item is left out.
                var view = (QB.Core.ViewModels.ComPareBjUtyViewModel)controller.Show();
                BjUniformity row = Assert.Single(view.QdBjlist);
                // |2600 − 80×32| = 40 of a total of 2600: 0.0154.
                Assert.Equal(new[] { "010101002001", "不均匀系数" }, row.Items.Select(i => i.CellLoc));
                Assert.Equal(new[] { 40m, 0.0154m }, row.Items.Select(i => i.Value));
                // The row points back to the same bidder object in the root, not a copy.
                Assert.Same(root.Bidders[0], row.BidderResult.Bidder);

                // The report holds one line per finding, marked invalid, with the product and the
                // stated total in its reason.
                var print = (QB.Core.Controllers.Reporting.PrintInfo)controller.GetReport();
                ReportItem line = Assert.Single(print.Items);
                Assert.Same(root.Bidders[0], line.Bidder);
                // A bidder with a mismatch is reported as not valid.
                Assert.False(line.IsValid);
                Assert.Contains("80×32=2560，合价2600", line.Reason);
                Assert.Equal("报价一致性", print.Function);

                // Shutdown clears the view model.
                controller.Shutdown();
                Assert.Null(controller.ViewModel);
            }
            finally
            {
                File.Delete(tender);
                File.Delete(bid);
            }
        }
        /// <summary>
        /// The settings store the report controller reads its report config from: defaults only.
        /// </summary>
        private class DefaultSettings : QB.Fx.Applications.Services.ISettingsService
        {
            /// <summary>
            /// Stub settings: every Get and Import returns a fresh default object, and Save does
            /// nothing, so nothing written through it is kept.
            /// </summary>
            public string FileName { get; set; }
            /// <summary>
            /// The event has empty accessors, so subscribers are never stored or called.
            /// </summary>
            public event EventHandler<QB.Fx.Applications.Services.SettingsErrorEventArgs> ErrorOccurred { add { } remove { } }
            public T Get<T>() where T : class, new() { return new T(); }
            public void Save() { }
            /// <summary>
            /// Any lookup gives the type's default: null or zero.
            /// </summary>
            public T GetValue<T>(string section, string key) { return default(T); }
            public T Import<T>(string key) where T : class, new() { return new T(); }
        }

        /// <summary>
        /// A settings step with one visible and one hidden item must produce a report page only for
        /// the visible one. That page is then exported to Excel through the save dialog.
        /// </summary>
        [Fact]
        public void ReportController_MakesABiddersPageOfEachVisibleStepItem_AndSavesThemToExcel()
        {
            QDXM wrongTotal = Item("010101002001", "挖一般土方", 80m, 32m);
            wrongTotal.HJ = 2600m;
            string tender = WriteExchangeFile("tender", Item("010101002001", "挖一般土方", 80m, 32m));
            string bid = WriteExchangeFile("bid", wrongTotal);
            string excel = Path.Combine(Path.GetTempPath(), "raldaza-report-" + Guid.NewGuid().ToString("N") + ".xlsx");
            try
            {
                DocumentRoot root = new QB.Core.Controllers.EvaluationController(new ParseService()).Open(tender, new[] { bid });
                var settings = new QB.Main.Modules.Domain.ProjectSettings();
                // IsBidder marks the step as one whose items produce a page per bidder.
                var step = new QB.Main.Modules.Domain.EvalStep { Name = "商务评审", IsBidder = true };
                // The visible item is the one expected to produce a page.
                step.EvalConfigs.Add(new QB.Main.Modules.Domain.EvalItem { Name = "报价一致性", Visible = true });
                // The hidden item has an evaluation service too, so its missing page comes from
                // Visible = false, not from a missing service.
                step.EvalConfigs.Add(new QB.Main.Modules.Domain.EvalItem { Name = "清单评审", Visible = false });
                settings.EvalSteam.Add(step);
                // The controller reads the project, with its root and settings, through this
                // service.
                var projects = new QB.Core.Services.ProjectService { Project = new QB.Main.Modules.Domain.Project { DocumentRoot = root, Setting = settings } };
                var shell = new QB.Infrastructure.Modules.Applications.Services.ShellService(new Lazy<QB.Infrastructure.Modules.Applications.ViewModels.ShellViewModel>(() => new QB.Infrastructure.Modules.Applications.ViewModels.ShellViewModel()));
                // Only the shell, the stub settings and the project service are given; the other
                // constructor arguments are null.
                var controller = new QB.Core.Controllers.Reporting.ReportController(shell, null, null, new DefaultSettings(), null, null, projects, null);
                // The report services are registered after construction and before Initilize,
                // which uses them.
                controller.ReportServices.Add(new QB.Core.Evaluations.CompareBjUtyEvaluation());
                controller.ReportServices.Add(new QB.Core.Evaluations.CompareQdEvaluation());

                // Initilize builds the report pages.
                controller.Initilize(false);

                // One page: one visible item times one bidder.
                ReportItem page = Assert.Single(controller.Report);
                Assert.Equal("报价一致性", page.ReportName);
                Assert.Equal(root.Bidders[0].Name, page.BidderName);
                Assert.Equal(1, page.Page);
                // The page's generated report contains the mismatch text for the wrong total.
                Assert.Contains("80×32=2560，合价2600", page.ExcelReportMethod.GenerateReport());

                // The export opens a save dialog that the timer answers with the Excel path.
                // Disposing the timer after the call stops it if it is still running.
                using (AnswerFileDialogs(excel))
                {
                    controller.ExprotExcel();
                }
                // The file is read back only after the export call returns.
                using (var stream = File.OpenRead(excel))
                {
                    ISheet sheet = new XSSFWorkbook(stream).GetSheetAt(0);
                    // Row 1 holds the first page: the report name in column 0 and the bidder name
                    // in column 1.
                    Assert.Equal("报价一致性", sheet.GetRow(1).GetCell(0).StringCellValue);
                    Assert.Equal(root.Bidders[0].Name, sheet.GetRow(1).GetCell(1).StringCellValue);
                }
            }
            finally
            {
                File.Delete(tender);
                File.Delete(bid);
                File.Delete(excel);
            }
        }
        /// <summary>
        /// The program's folders under a temporary root, with the host's services.
        /// </summary>
        private class TempEnvironment : QB.Infrastructure.Modules.Applications.Services.IEnvironmentService
        {
            /// <summary>
            /// Kept for the object's lifetime, so every call returns the same host container.
            /// </summary>
            private readonly QB.Infrastructure.Modules.Applications.Services.HostApplicationContainer _host = new QB.Infrastructure.Modules.Applications.Services.HostApplicationContainer();
            /// <summary>
            /// Fixed at construction, so every folder property below points under the same root
            /// that the test deletes.
            /// </summary>
            public string RootDirectory { get; } = Path.Combine(Path.GetTempPath(), "raldaza-env-" + Guid.NewGuid().ToString("N"));
            public string ProjectFileName { get { return null; } }
            /// <summary>
            /// Config, data, project and app folders are all the root itself.
            /// </summary>
            public string ConfigDirectory { get { return RootDirectory; } }
            public string DataDirectory { get { return RootDirectory; } }
            public string ProjectDirectory { get { return RootDirectory; } }
            /// <summary>
            /// The only subfolder; the test checks that loading a document creates it.
            /// </summary>
            public string TemplateDirectory { get { return Path.Combine(RootDirectory, "Templates"); } }
            /// <summary>
            /// Returns the shared root rather than a new folder each call.
            /// </summary>
            public string NewTempDirectory() { return RootDirectory; }
            public string AppPath { get { return RootDirectory; } }
            /// <summary>
            /// No folders object is provided.
            /// </summary>
            public QB.Infrastructure.Modules.Applications.Services.EnvironmentFolders Folders { get { return null; } }
            public QB.Infrastructure.Modules.Applications.Services.HostApplicationContainer GetHostApplicationContainer() { return _host; }
        }

        /// <summary>
        /// Loads the same exchange file first as a bid and then as a tender, and checks the
        /// document each load produces.
        /// </summary>
        [Fact]
        public void DocumentController_LoadsABidsFileWithItsItems_AndATendersAsATenderProject()
        {
            string tender = WriteExchangeFile("tender", Item("010101002001", "挖一般土方", 80m, 32m), Item("010101001001", "平整场地", 120m, 5.5m));
            var environment = new TempEnvironment();
            try
            {
                // Only the environment, the parser and a project service are given; the other two
                // arguments are null.
                var controller = new QB.Core.Controllers.DocumentController(null, environment, new ParseService(), null, new QB.Core.Services.ProjectService());

                // false loads the file as a bid document.
                Document bid = controller.Load(tender, false);
                // Items are reached as unit → section → items and keep the order they were written
                // in.
                Assert.Equal(new[] { "010101002001", "010101001001" }, bid.RootCatalog.Catalogs.SelectMany(c => c.Catalogs).SelectMany(c => c.XmItems).Select(x => x.BH));
                Assert.False(bid.Project.IsZBProject);
                Assert.Equal(tender, bid.FullFileName);
                // LastAcess records the loaded file as a path attribute.
                Assert.Contains("path=\"" + tender + "\"", bid.Project.LastAcess);
                // The template folder under the temporary root is created during the load.
                Assert.True(Directory.Exists(environment.TemplateDirectory));

                // true marks the project as a tender project and records the file path on it.
                Document zb = controller.LoadCore(tender, true);
                Assert.True(zb.Project.IsZBProject);
                Assert.Equal(tender, zb.Project.FilePath);
                // GetDzVer reads this value from the exchange file written by WriteExchangeFile.
                Assert.Equal("C2.3.0.0", controller.GetDzVer(tender));
            }
            finally
            {
                File.Delete(tender);
                // The temporary root is removed with everything in it, including the template
                // folder.
                if (Directory.Exists(environment.RootDirectory)) Directory.Delete(environment.RootDirectory, true);
            }
        }
        /// <summary>
        /// Runs the standard-list preview for the active row and checks that it builds a standard
        /// catalog for the row's section, holding the row's item.
        /// </summary>
        [Fact]
        public void RationDetails_PreviewStandardList_MakesTheStandardCatalogOfTheActiveRowWithItsItems()
        {
            string tender = WriteExchangeFile("tender", Item("010101002001", "挖一般土方", 80m, 32m));
            try
            {
                // The tender is parsed on its own, with no bids.
                Document document = new ParseService().Parse(tender, null, false);
                // The first unit's first section, here 土石方工程.
                Catalog section = document.RootCatalog.Catalogs[0].Catalogs[0];
                var controller = new QB.Core.Controllers.商务评审.CompareRationDetailsController();
                // The active row ties the section and its first item together; CreateStandardQD
                // works from this row.
                controller.QdListViewModel.ActiveItem = new QB.Core.ViewModels.QdListItem { Item = new QuantityDetailListItem { Catalog = section, XmItem = section.XmItems[0] } };

                // What the 商务评审 toolbar's 预览标准清单 button runs (registering the button needs WPF's images, which Mono lacks).
                controller.CreateStandardQD();

                // The result is read from StandardCatalog after the call.
                Catalog standard = controller.StandardCatalog;
                // The standard catalog's name is 标准 followed by the section name.
                Assert.Equal("标准土石方工程", standard.MC);
                Assert.Contains("010101002001", standard.AllSubCatalogs.SelectMany(c => c.XmItems).Select(x => x.BH));
            }
            finally
            {
                File.Delete(tender);
            }
        }

        /// <summary>
        /// Minimal IEditDocumentService that just holds the document set on it, for the ration test
        /// to register.
        /// </summary>
        private class EditedDocument : QB.Core.IEditDocumentService
        {
            public DocumentRoot Current { get; set; }
        }

        /// <summary>
        /// Compares the bid's items with the tender's, first across all bidders and then within the
        /// bidder's own group. The group results and the report workbook are checked.
        /// </summary>
        [Fact]
        public void QDController_ComparesEachBidsItemsWithTheTenders_AndReportsTheChosenGroup()
        {
            QDXM wrongTotal = Item("010101002001", "挖一般土方", 80m, 32m);
            wrongTotal.HJ = 2600m;
            string tender = WriteExchangeFile("tender", Item("010101001001", "平整场地", 120m, 5.5m), Item("010101002001", "挖一般土方", 80m, 32m));
            string bid = WriteExchangeFile("bid", Item("010101001001", "平整场地", 120m, 5.5m), wrongTotal, Item("010101003001", "挖沟槽土方", 10m, 40m));
            try
            {
                // The bid repeats both tender items, with the second one wrong in total, and adds
                // a third item the tender lacks.
                DocumentRoot root = new QB.Core.Controllers.EvaluationController(new ParseService()).Open(tender, new[] { bid });
                var controller = new QB.Core.Controllers.CompareQDController();
                controller.Initialize(root);
                // Run both compares and fills the view model read below.
                controller.Run();

                var view = (QB.Core.ViewModels.CompareQDViewModel)controller.ViewModel;
                // Rows: the tender's two items, then the item only the bid has (遍溢).
                Assert.Equal(new[] { QdItemCompareResultType.YiZhi, QdItemCompareResultType.YiZhi, QdItemCompareResultType.BianYi }, view.QdComparerResults.Detail.Select(d => d.Type).ToArray());
                // With the default group, the only result is the extra bid item, named by its
                // identity in the bidder's void prices.
                Assert.Equal("报价方多余的清单项目：" + root.Bidders[0].Prices.VoidPrices[0].Identity, Assert.Single(controller.GetResults()).Message);

                // The bidder's own group: the item whose total is not quantity × unit price.
                view.SelectedGroup = root.Bidders[0].Credential;
                // Choosing the bidder's own group reports the wrong total of its second price
                // instead.
                Assert.Equal(new[] { "清单金额与单价×工程量不等：" + root.Bidders[0].Prices.Prices[1].Identity }, controller.GetResults().Select(r => r.Message));
                // One workbook is produced, with a sheet 所有标段共有项目.
                var workbook = (DevExpress.Spreadsheet.IWorkbook)Assert.Single(controller.ReportList);
                var sheet = workbook.Worksheets["所有标段共有项目"];
                // Row 4 holds the item name in column 1 and its bid total, 2600, in column 5.
                Assert.Equal("挖一般土方", sheet.Cells[4, 1].Value.ToString());
                Assert.Equal(2600d, sheet.Cells[4, 5].Value.NumericValue);
                // Row 6 is the 合计 row.
                Assert.Equal("合计", sheet.Cells[6, 1].Value.ToString());
            }
            finally
            {
                File.Delete(tender);
                File.Delete(bid);
            }
        }

        /// <summary>
        /// The bid in question has both tender items, and the other selected bid has only the
        /// first. The command marks the second item as the one the other bidder lacks.
        /// </summary>
        [Fact]
        public void BjUnreasonableController_MarksTheChosenBiddersItemsTheOtherSelectedBiddersLack()
        {
            string tender = WriteExchangeFile("tender", Item("010101001001", "平整场地", 120m, 5.5m), Item("010101002001", "挖一般土方", 80m, 32m));
            string first = WriteExchangeFile("bid-a", Item("010101001001", "平整场地", 120m, 5.5m), Item("010101002001", "挖一般土方", 80m, 32m));
            string second = WriteExchangeFile("bid-b", Item("010101001001", "平整场地", 120m, 5.5m));
            try
            {
                // Two bids: first has both items, second only 平整场地.
                DocumentRoot root = new QB.Core.Controllers.EvaluationController(new ParseService()).Open(tender, new[] { first, second });
                var controller = new QB.Core.Controllers.CompareBjUnreasonableController();
                controller.Initialize(root);
                // Initialize alone fills the bidder list and the view model; no Run is called.
                var view = (QB.Core.ViewModels.CompareBjUnreasonableViewModel)controller.ViewModel;
                // The first bidder is the one selected after Initialize.
                var judged = view.Biders.Single(b => b.Bidder == root.Bidders[0]);
                Assert.Same(judged, view.SelectedBidder);
                // The second bidder is ticked as the one to compare against.
                view.Biders.Single(b => b.Bidder == root.Bidders[1]).Selected = true;
                // Set again after ticking, so the selection is current when the command runs.
                view.SelectedBidder = judged;

                // The controller has a single command, which runs the comparison.
                controller.Commands.Single().Execute(null);

                // 连续项: the other selected bidder lacks the item; 非连续项: it has it too.
                Assert.Equal(new[] { "非连续项", "连续项" }, view.ResultList.Select(r => r.Value).ToArray());
                // The quantities are the tender totals: 120 × 5.5 = 660 and 80 × 32 = 2560.
                Assert.Equal(new decimal?[] { 660m, 2560m }, view.ResultList.Select(r => r.Quantity).ToArray());
                // This run does not fill the deviation list.
                Assert.Null(view.ResultList_BJPC);
            }
            finally
            {
                File.Delete(tender);
                File.Delete(first);
                File.Delete(second);
            }
        }

        /// <summary>
        /// Adds a material sheet, parsed from a third exchange file, to the bidder's bidding
        /// documents. The native evaluation must list each of its lines and produce one report.
        /// </summary>
        [Fact]
        public void BjNativeEvaluation_ComparesTheBiddingsMaterialSheet_AndReportsIt()
        {
            string tender = WriteExchangeFile("tender", Item("010101001001", "平整场地", 120m, 5.5m));
            string bid = WriteExchangeFile("bid", Item("010101001001", "平整场地", 120m, 5.5m));
            string sheet = WriteExchangeFile("sheet", Item("04010101", "水泥", 10m, 420.5m), Item("04010102", "中砂", 20m, 80m));
            try
            {
                DocumentRoot root = new QB.Core.Controllers.EvaluationController(new ParseService()).Open(tender, new[] { bid });
                // Parsed separately and named 材料表 before being added to the bidder's bidding
                // documents.
                Document materials = new ParseService().Parse(sheet, null, true, false);
                materials.DocumentName = "材料表";
                // Added after Open, so the evaluation sees it on the bidder's document.
                root.Bidders[0].Document.Bidding.Documents.Add(materials);
                var evaluation = new QB.Core.Evaluations.BjNativeEvaluation();
                evaluation.Initialize(root);
                evaluation.Run();

                // Status None after Run.
                Assert.Equal(QB.Core.Controllers.ControllerStatus.None, evaluation.Status);
                // A row for each line of the bidder's 材料表: the line, then the row's head cell.
                var rows = ((QB.Core.ViewModels.CompareBjNativeViewModel)evaluation.ViewModel).BjnativeReportResultResults.ToList();
                Assert.Equal(2, rows.Count);
                var row = rows[0];
                // The unit price 420.5 is shown with two decimals as 420.50.
                Assert.Equal("420.50", row[0].CatalogValues.Single(v => v.CatalogUnit == "单价").CatalogValue);
                Assert.Equal(new[] { "水泥", "北京本地评标" }, new[] { row[1].MC, row[1].Position });
                // One report, of type ReportBjNative.
                Assert.IsType<QB.Core.Services.ReportBjNative>(Assert.Single(evaluation.ReportList));
            }
            finally
            {
                File.Delete(tender);
                File.Delete(bid);
                File.Delete(sheet);
            }
        }

        /// <summary>
        /// Three files whose 规费 fee is 1200, 1200 and 1100. Only the bid with 1100 must be found
        /// invalid.
        /// </summary>
        [Fact]
        public void NonCompeteFeeEvaluation_FindsTheBidWhoseNonCompetitiveFeeDiffersFromTheTenders()
        {
            // Writes a file holding only fees on the unit project, with no sections; the second
            // fee takes the given value.
            Func<string, decimal, string> write = (name, gf) =>
            {
                string path = Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + ".xml");
                // The other two fees are the same in every file, so 规费 is the only difference.
                var fees = new[] { new FYXM { XH = "1", XMMC = "安全文明施工费", JE = 3000m }, new FYXM { XH = "2", XMMC = "规费", JE = gf }, new FYXM { XH = "3", XMMC = "税金", JE = 900m } };
                ParseService.WriteToDocument(new GCZJWJ { GCMC = "教学楼", DWGC = new[] { new DWGC { BH = "1", DWGCMC = "土建工程", FYXM = fees } } }, path);
                return path;
            };
            // The tender and the "same" bid both use 1200.
            string tender = write("tender", 1200m), same = write("same", 1200m), changed = write("changed", 1100m);
            try
            {
                DocumentRoot root = new QB.Core.Controllers.EvaluationController(new ParseService()).Open(tender, new[] { same, changed });
                var evaluation = new QB.Core.Evaluations.NonCompeteFeeEvaluation();
                evaluation.Initialize(root);
                evaluation.Run();

                // One result per bidder.
                var results = evaluation.EvaluationResult.Results.ToList();
                Assert.True(results.Single(r => r.Bidder == root.Bidders[0]).IsValid);
                BidderResult changedResult = results.Single(r => r.Bidder == root.Bidders[1]);
                Assert.False(changedResult.IsValid);
                // The message names the unit and the fee, with both amounts to two decimals.
                Assert.Equal("土建工程 规费 招标 1200.00，投标 1100.00", Assert.Single(changedResult.Results).Message);
            }
            finally
            {
                File.Delete(tender);
                File.Delete(same);
                File.Delete(changed);
            }
        }

        /// <summary>
        /// Two bids price 平整场地 at 6 and 7 and both omit 挖一般土方. The controller lists per tender item
        /// the bid totals or, where missing, the bidders that lack it.
        /// </summary>
        [Fact]
        public void BjNagetiveController_ListsEachTenderItemsBidderTotals_AndReportsThem()
        {
            string tender = WriteExchangeFile("tender", Item("010101001001", "平整场地", 120m, 5.5m), Item("010101002001", "挖一般土方", 80m, 32m));
            string bid = WriteExchangeFile("bid", Item("010101001001", "平整场地", 120m, 6m));
            // The same name as the first bid is fine: the GUID in the path keeps the two files
            // apart.
            string bid2 = WriteExchangeFile("bid", Item("010101001001", "平整场地", 120m, 7m));
            try
            {
                DocumentRoot root = new QB.Core.Controllers.EvaluationController(new ParseService()).Open(tender, new[] { bid, bid2 });
                var controller = new QB.Core.Controllers.CompareBjNagetiveController();
                controller.Initialize(root);
                // Show is called without Run and returns the view model.
                var view = (QB.Core.ViewModels.CompareBjNagetiveViewModel)controller.Show();

                // Item rows only: the bid's total against the tender's; the item the bid lacks names the bidder.
                Assert.Equal(new[] { 660m, 2560m }, view.QdBjlist.Select(r => r.ControlPrice).ToArray());
                // 120 × 6 = 720 and 120 × 7 = 840, against the tender total of 660.
                Assert.Equal(new[] { "720", "840" }, view.QdBjlist[0].Results.Select(r => r.Data).ToArray());
                // Both bidders lack the second item, so its row names them all.
                Assert.Equal(root.Bidders.Select(b => b.Name), view.QdBjlist[1].Filed);

                // A row per bidder, each with its own price.
                var report = (QB.Core.Controllers.Reporting.PrintInfo)controller.GetReport();
                // The report has one row for each bidder's price of the first item, then one row
                // for the missing item.
                Assert.Equal(new[] { "平整场地", "平整场地", "挖一般土方" }, report.Items.Select(i => i.ItemName).ToArray());
                // The missing item's row carries a price of 0.
                Assert.Equal(new[] { 720m, 840m, 0m }, report.Items.Select(i => i.BidderPrice).ToArray());
            }
            finally
            {
                File.Delete(tender);
                File.Delete(bid);
                File.Delete(bid2);
            }
        }

        /// <summary>
        /// Marks 挖一般土方 as a main item. One bid raises its price from 32 to 36 and the other keeps
        /// it, and the controller must show the deviation and fail the review.
        /// </summary>
        [Fact]
        public void MItemsController_ShowsEachBiddersDeviationOfTheMainItems_AndReportsTheChosenBidder()
        {
            string tender = WriteExchangeFile("tender", Item("010101001001", "平整场地", 120m, 5.5m), Item("010101002001", "挖一般土方", 80m, 32m));
            string first = WriteExchangeFile("bid", Item("010101001001", "平整场地", 120m, 5.5m), Item("010101002001", "挖一般土方", 80m, 36m));
            string second = WriteExchangeFile("bid", Item("010101001001", "平整场地", 120m, 5.5m), Item("010101002001", "挖一般土方", 80m, 32m));
            try
            {
                DocumentRoot root = new QB.Core.Controllers.EvaluationController(new ParseService()).Open(tender, new[] { first, second });
                // The item is marked main on the TBDocuments side, before Initialize reads the
                // root.
                root.TBDocuments[0].RootCatalog.FindAll<XmItem>().Single(i => i.BH == "010101002001").SetZY(true);
                var controller = new QB.Core.Controllers.CompareMItemsController();
                controller.Initialize(root);
                // Run must come before Show and GetReport.
                controller.Run();

                // 36 against 32: 12.5% above, shown as 13; the second bidder's equal price shows empty.
                GridcellModel row = Assert.Single((List<GridcellModel>)controller.Show());
                Assert.Equal(new[] { "13", "" }, new[] { row.bidder1Value, row.bidder2Value });
                Assert.Equal("评审不通过", controller.TreeViewModel.State);

                // Column titles, a blank row, two width rows, a row per bidder, then the item.
                var report = (List<ReportItem>)controller.GetReport();
                Assert.Equal(7, report.Count);
                // The last row gives the code, the tender and bid prices, and the bid price alone.
                Assert.Equal(new[] { "010101002001", "招标32，投标36", "36" }, new[] { report[6].Column4, report[6].Column8, report[6].Column9 });
            }
            finally
            {
                File.Delete(tender);
                File.Delete(first);
                File.Delete(second);
            }
        }

        /// <summary>
        /// The same material is added at 400 on the TBDocuments side and at 380 on the ZBDocuments
        /// side. The controller must show the bidder's deviation as -5.
        /// </summary>
        [Fact]
        public void MMaterailsController_ShowsEachBiddersDeviationOfTheMainMaterials()
        {
            string tender = WriteExchangeFile("tender", Item("010101001001", "平整场地", 120m, 5.5m));
            string bid = WriteExchangeFile("bid", Item("010101001001", "平整场地", 120m, 5.5m));
            try
            {
                DocumentRoot root = new QB.Core.Controllers.EvaluationController(new ParseService()).Open(tender, new[] { bid });
                // Materials are added to the first unit of each side after Open and before
                // Initialize.
                root.TBDocuments[0].RootCatalog.Catalogs[0].ClItems.Add(new ClItem { BH = "C001", MC = "水泥", DW = "t", DJ = 400m });
                root.ZBDocuments[0].RootCatalog.Catalogs[0].ClItems.Add(new ClItem { BH = "C001", MC = "水泥", DW = "t", DJ = 380m });
                var controller = new QB.Core.Controllers.CompareMMaterailsController();
                controller.Initialize(root);
                controller.Run();

                // One row, for the one shared material.
                GridcellModel row = Assert.Single((List<GridcellModel>)controller.Show());
                // −5 is the gap of 20 between 380 and 400 taken as a share of 400.
                Assert.Equal("-5", row.bidder1Value);
                Assert.Equal("水泥", row.Name);
            }
            finally
            {
                File.Delete(tender);
                File.Delete(bid);
            }
        }

        /// <summary>
        /// The ration comparison copies the section tree of the registered edited document, and
        /// ShowDetails moves the tree focus to the chosen section.
        /// </summary>
        [Fact]
        public void RationController_CopiesTheEditedDocumentsSectionTree_AndShowDetailsFocusesTheChosenSection()
        {
            string tender = WriteExchangeFile("tender", Item("010101002001", "挖一般土方", 80m, 32m));
            string bid = WriteExchangeFile("bid", Item("010101002001", "挖一般土方", 80m, 30m));
            try
            {
                DocumentRoot root = new QB.Core.Controllers.EvaluationController(new ParseService()).Open(tender, new[] { bid });
                // Registered before Initialize, which reads the edited document from it. The
                // finally block registers null again, so later tests do not get this root.
                RaldaZa.Framework.DI.I.I1.Register<QB.Core.IEditDocumentService>(new EditedDocument { Current = root });
                var controller = new QB.Core.Controllers.CompareRationController();
                controller.Initialize(root);

                // The comparison copies the edited document's section tree (names only, items from the results).
                Catalog copy = Assert.Single(controller.ResultDatasource).Catalog;
                // The copy has the root catalog's name.
                Assert.Equal(root.Catalog.MC, copy.MC);
                // The first unit's first section, used for the tree nodes below.
                Catalog section = root.Catalog.Catalogs[0].Catalogs[0];
                // Section names are copied down to the section level.
                Assert.Equal("土石方工程", copy.Catalogs[0].Catalogs[0].MC);
                // The copied section holds no items of its own.
                Assert.Empty(copy.Catalogs[0].Catalogs[0].XmItems);

                // A real view, so ShowDetails works on an actual tree list.
                var view = new QB.Core.Views.CompareRationDetailsView();
                controller.QdListView = view;
                // The nodes are appended by hand, root → unit → section, mirroring the catalog
                // tree.
                var top = view.tlCatalogs.AppendNode(root.Catalog, null);
                var unit = view.tlCatalogs.AppendNode(root.Catalog.Catalogs[0], top);
                var node = view.tlCatalogs.AppendNode(section, unit);
                node.Expanded = true;
                // The section node is expanded beforehand, so the collapse below comes from
                // ShowDetails.
                controller.ShowDetails(section);
                // The node for the section is focused.
                Assert.Same(node, view.tlCatalogs.FocusedNode);
                // ShowDetails leaves the focused node collapsed.
                Assert.False(node.Expanded);
            }
            finally
            {
                // Clears the registration even when an assertion above fails.
                RaldaZa.Framework.DI.I.I1.Register<QB.Core.IEditDocumentService>(null);
                File.Delete(tender);
                File.Delete(bid);
            }
        }
    }
}
