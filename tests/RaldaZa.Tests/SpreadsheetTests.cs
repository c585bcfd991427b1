/*
 * These tests write .xlsx and XML files into a per-test temp folder and drive the program's Excel
 * import code against them. The code under test includes the FrmExcelView form (identifying rows,
 * listing unidentified ones, sheet tabs), DevWorkBookHelpers and the cell extensions,
 * ExcelFaConfigHelper's XML options and match rules, the QD2013 SheetHelper/WorkbookHelper round
 * trip, and ConfigOptionComboBox. Non-public types are fetched by full name from the assembly that
 * holds ExcelFaConfigHelper and are reached through reflection. xUnit builds a new class instance
 * for each test, so the constructor and Dispose create and remove one folder per test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Spreadsheet;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using RaldaZa.ImportExcelHelpersV2;
using Xunit;

namespace RaldaZa.Tests
{
    public class SpreadsheetTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each instance gets its own folder
        /// name and tests never share files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "raldaza-excel-" + Guid.NewGuid().ToString("N"));

        public SpreadsheetTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes every file the test wrote. xUnit calls Dispose
            // after each test.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Builds a fixed layout that the tests read back by position. Row 0 is a title, row 1 a
        /// bill (code, name and the number 125.5), and row 2 continuation text. Rows 3–4 of column
        /// 1 are merged, with the value only in their top cell. A second, empty sheet follows.
        /// </summary>
        private static void WriteBill(NPOI.SS.UserModel.IWorkbook book, string path)
        {
            var sheet = book.CreateSheet("分部分项");
            var header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("标题 工程量清单");
            var row = sheet.CreateRow(1);
            row.CreateCell(0).SetCellValue("010101001001");
            row.CreateCell(1).SetCellValue("平整场地");
            row.CreateCell(2).SetCellValue(125.5);
            sheet.CreateRow(2).CreateCell(0).SetCellValue("续前项");
            // The merge covers rows 3..4 of column 1, but only (3,1) gets a value. Reading (4,1)
            // therefore tests lookup through a merged range.
            sheet.AddMergedRegion(new CellRangeAddress(3, 4, 1, 1));
            sheet.CreateRow(3).CreateCell(1).SetCellValue("土方工程");
            book.CreateSheet("说明");
            // Disposing the stream flushes the file before any helper opens it.
            using (var stream = File.Create(path)) book.Write(stream);
        }

        /// <summary>DevWorkBookHelpers is internal to the program; it is driven through reflection.</summary>
        private static object CallHelper(object helper, string name, params object[] args)
        {
            // Only public instance methods are searched. An unknown name makes GetMethod return
            // null, and the Invoke call then throws NullReferenceException. Exceptions raised
            // inside the helper arrive wrapped in TargetInvocationException.
            return helper.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance).Invoke(helper, args);
        }

        [Fact]
        public void ExcelView_OpensAWorkbook_IdentifiesHeaderCatalogBillAndRationRows_AndListsTheUnidentifiedForMarking()
        {
            var path = Path.Combine(_folder, "list.xlsx");
            var book = new XSSFWorkbook();
            var data = book.CreateSheet("分部分项");
            string[][] rows =
            {
                new[] { "序号", "项目编码", "项目名称", "单位", "工程量" },
                new[] { "", "", "土石方工程" },
                new[] { "1", "010101001001", "平整场地", "m2", "125.5" },
                new[] { "", "1-12", "人工平整场地", "100m2", "1.255" },
                new[] { "", "", "分部小计" },
                new[] { "2", "", "", "", "" },
            };
            // Every cell, including the numbers "1" and "125.5", is written as a string.
            for (int r = 0; r < rows.Length; r++)
            {
                var row = data.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            // Zero-based, this merges row 1 across columns 2..4: the catalog row's name spans the
            // name, unit and quantity columns.
            data.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
            using (var stream = File.Create(path)) book.Write(stream);

            // Assembly.GetType returns null when the full name is not found.
            var type = typeof(ExcelFaConfigHelper).Assembly.GetType("RaldaZa.ImportExcelHelpersV2.FrmExcelView");
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            Func<object, string, object> field = (o, name) => type.GetField(name, all).GetValue(o);
            // The non-public flags let Activator reach a non-public constructor. The seven values
            // are passed by position: the workbook path is fourth and the sheet name is last.
            using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(type, all, null, new object[] { null, false, null, path, false, true, "分部分项" }, null))
            {
                ((System.Windows.Forms.CheckBox)field(form, "IdentHeadCheckBox")).Checked = true;
                ((System.Windows.Forms.ToolStripButton)field(form, "btnIdentHeader")).PerformClick();
                ((System.Windows.Forms.ToolStripButton)field(form, "btnIdentRows")).PerformClick();

                // The asserts below expect identification to add a column on the left. The name
                // "平整场地" moves from column 2 to 3, and the merge from 2..4 to 3..5.
                var sheet = (Worksheet)type.GetProperty("ActiveSheet").GetValue(form);
                Assert.Equal("平整场地", sheet[2, 3].GetText());
                Assert.Equal(new[] { 3, 5 }, new[] { sheet[1, 3].GetMergedRange().LeftColumnIndex, sheet[1, 3].GetMergedRange().RightColumnIndex });
                // Column 0 of rows 0..5 holds the labels. The last row, which has only "2" in its
                // first column, is labelled "无效数据".
                Assert.Equal(new[] { "标题", "目录", "清单", "定额", "分部小计", "无效数据" }, Enumerable.Range(0, 6).Select(r => sheet[r, 0].GetText()).ToArray());

                // UnidentifiedRows fills lbUnidentified, and only the row labelled 无效数据 is
                // expected in it.
                type.GetMethod("UnidentifiedRows", all).Invoke(form, null);
                var unidentified = (System.Windows.Forms.ListBox)field(form, "lbUnidentified");
                Assert.Equal(new[] { "第7行   无效数据" }, unidentified.Items.Cast<string>().ToArray());
                // Reading Handle creates the window handle. BeginInvoke throws
                // InvalidOperationException on a control whose handle has not been created.
                Assert.NotEqual(IntPtr.Zero, form.Handle); // the list locates the chosen row through BeginInvoke
                unidentified.SelectedIndex = 0;
                // the context menu is not shown here, so its item is clicked through its handler
                type.GetMethod("ToolStripMenuItem_Click", all).Invoke(form, new[] { field(form, "定额项ToolStripMenuItem"), EventArgs.Empty });
                // The handler relabels the selected row (index 5) as 定额, which also takes it off
                // the unidentified list.
                Assert.Equal("定额", sheet[5, 0].GetText());
                Assert.Empty(unidentified.Items);
            }
        }

        [Fact]
        public void ExcelView_WithTwoSheets_ShowsTheSpreadsheetInTheSelectedTabsPanel()
        {
            var path = Path.Combine(_folder, "two.xlsx");
            WriteBill(new XSSFWorkbook(), path);

            var type = typeof(ExcelFaConfigHelper).Assembly.GetType("RaldaZa.ImportExcelHelpersV2.FrmExcelView");
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            Func<object, string, object> field = (o, name) => type.GetField(name, all).GetValue(o);
            using (var form = (System.Windows.Forms.Form)Activator.CreateInstance(type, all, null, new object[] { null, false, null, path, false, true, "分部分项" }, null))
            {
                // WriteBill writes two sheets, so the form builds one panel and one tab button per
                // sheet.
                var panels = (List<System.Windows.Forms.Panel>)field(form, "_contentPanels");
                var spreadsheet = (System.Windows.Forms.Control)field(form, "spreadsheetControl1");
                Assert.Equal(2, panels.Count);
                // The first tab is selected, so its panel holds the one spreadsheet control.
                Assert.Same(panels[0], spreadsheet.Parent);

                var tabs = (List<System.Windows.Forms.Button>)field(form, "_tabButtons");
                // The click handler is called directly with the second tab button as sender. The
                // one spreadsheet control is then expected to move into the second panel.
                type.GetMethod("TabButton_Click", all).Invoke(form, new object[] { tabs[1], EventArgs.Empty });
                Assert.Same(panels[1], spreadsheet.Parent);
            }
        }

        [Fact]
        public void ImportHelpers_ReadCellsOfAWorkbookWrittenByNpoi()
        {
            var path = Path.Combine(_folder, "bill.xlsx");
            WriteBill(new XSSFWorkbook(), path);

            var helper = Activator.CreateInstance(typeof(ExcelFaConfigHelper).Assembly.GetType("RaldaZa.ImportExcelHelpersV2.DevWorkBookHelpers"));
            // LoadFile reports success as a bool, and the sheet names come back in workbook order.
            Assert.True((bool)CallHelper(helper, "LoadFile", path));
            Assert.Equal(new[] { "分部分项", "说明" }, ((IEnumerable<string>)CallHelper(helper, "GetSheetNames")).ToArray());
            var sheet = (Worksheet)CallHelper(helper, "GetSheet", "分部分项");
            // An unknown sheet name yields null rather than an exception.
            Assert.Null(CallHelper(helper, "GetSheet", "不存在"));

            Assert.True(sheet.GetExists());
            // The row enumeration yields only the three cells that were created. The numeric
            // cell's text is "125.5".
            Assert.Equal(new[] { "010101001001", "平整场地", "125.5" }, sheet.Rows[1].GetEnumerable().Select(cell => cell.GetText()).ToArray());
            // The expected results: "标题" for the title cell, the whole text "续前项", and an empty
            // string for the code cell.
            Assert.Equal("标题", sheet.Cells[0, 0].GetVaueStartHasIdent());
            Assert.Equal("续前项", sheet.Cells[2, 0].GetVaueStartHasIdent());
            Assert.Equal(string.Empty, sheet.Cells[1, 0].GetVaueStartHasIdent());
            // (4,1) lies inside the merged range, and GetValEntry returns the value stored in its
            // top cell (3,1). Cell (4,2) is outside any merge and empty, so the call yields null.
            Assert.Equal("土方工程", sheet.Cells[4, 1].GetValEntry().Value.ToString());
            Assert.Null(sheet.Cells[4, 2].GetValEntry());

            ((IDisposable)helper).Dispose();
            // After Dispose, the helper lists no sheets instead of throwing.
            Assert.Empty((IEnumerable<string>)CallHelper(helper, "GetSheetNames"));
        }

        [Fact]
        public void ExcelFaConfig_LoadsOptionsAndOthersAndStoresOnlyStringLists()
        {
            var path = Path.Combine(_folder, "fa.xml");
            // Options, Cmbitems, an Other named ChangeCaption, and a plain element (期初金额) that the
            // asserts expect to land in Others under its own element name.
            File.WriteAllText(path,
                "<Root>" +
                "<Option Name=\"MathTitle\" Key=\"单位工程\" Value=\"编码,名称\" />" +
                "<Cmbitem Name=\"lx\" />" +
                "<Other Name=\"ChangeCaption\"><Sbfb 分部分项=\"清单编码\" /></Other>" +
                "<期初金额><Je 列=\"金额\" /></期初金额>" +
                "</Root>");

            // The factory also stores the instance it returns in the static GclImportConfig.
            var config = ExcelFaConfigHelper.GetExcelFaConfigHelper(path);

            Assert.Same(config, ExcelFaConfigHelper.GclImportConfig);
            Assert.Equal(path, config.File);
            // The option's Value "编码,名称" is split on the comma into two items.
            Assert.Equal(new[] { "编码", "名称" }, config.GetOptionItemsByName<string>("MathTitle"));
            Assert.True(config.Cmbitems.ContainsKey("lx"));
            // Others is indexed by Name (or element name), then child element name, then attribute
            // name.
            Assert.Equal("清单编码", config.Others["ChangeCaption"]["Sbfb"]["分部分项"]);
            Assert.Equal("金额", config.Others["期初金额"]["Je"]["列"]);

            // ChangeCaption's caption for the list becomes the MathTitle.
            config.SetMatchValue("分部分项", "总价项目");
            Assert.Equal("清单编码", config.GetOptionValueByName<string>("MathTitle"));
            // The setter takes a list, and the single-value getter returns its one item.
            config.SetOptionValueByName("MathTitle", new List<string> { "清单编码" });
            Assert.Equal("清单编码", config.GetOptionValueByName<string>("MathTitle"));
        }

        [Fact]
        public void ExcelFaConfig_MatchRulesFollowTheSelectedListOfTheLxCondition()
        {
            var path = Path.Combine(_folder, "match.xml");
            File.WriteAllText(path,
                "<Root>" +
                "<Option Name=\"MathTitle\" Value=\"编码\" />" +
                "<Ident Name=\"Ys_Match\"><Match Match=\"总价项目\" Key=\"zj\"><if key=\"lx\" selected=\"分部分项,措施项目\" /></Match></Ident>" +
                "</Root>");
            var config = ExcelFaConfigHelper.GetExcelFaConfigHelper(path);

            // 措施项目 is in the condition's selected list "分部分项,措施项目", so the match holds and its Use
            // flag is set. 其他项目 is not in the list, so both are false. An unknown match name also
            // gives false.
            Assert.True(config.GetMatchValue("措施项目", "总价项目"));
            Assert.True(config.Idents["Ys_Match"].Matches["总价项目"].Use);
            Assert.False(config.GetMatchValue("其他项目", "总价项目"));
            Assert.False(config.Idents["Ys_Match"].Matches["总价项目"].Use);
            Assert.False(config.GetMatchValue("措施项目", "没有的匹配"));

            // SetMatchValue copies the matched rule's selected list into MathTitle's items.
            config.SetMatchValue("措施项目", "总价项目");
            Assert.Equal(new[] { "分部分项", "措施项目" }, config.GetOptionItemsByName<string>("MathTitle"));
        }

        [Fact]
        public void SheetHelper_WritesCellsThatTheWorkbookHelperReadsBack()
        {
            var path = Path.Combine(_folder, "材料.xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("承包人主要材料");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("标题");
            // The constructor arguments are passed as they stand. The asserts need nothing from
            // them beyond letting SheetHelper write and read cells.
            var config = new RaldaZa.QD2013.Excel.ExcelFaConfigHelper("项目集合文件.xml", "FAConfig", ".//家族/家族项", "FAfiles", "名称='{0}'");
            var writer = new RaldaZa.QD2013.Excel.Core.SheetHelper(sheet, config);
            // Every value is passed as text. The asserts show "3.50" read back as the double 3.5,
            // while "-5" is read back as the string "-5".
            writer.SetCellValue(1, 0, "钢筋");
            writer.SetCellValue(1, 1, "3.50");
            writer.SetCellValue(1, 2, "-5");
            sheet.AddMergedRegion(new CellRangeAddress(2, 3, 0, 1));
            using (var stream = File.Create(path))
                book.Write(stream);

            var workbook = new RaldaZa.QD2013.Excel.Core.WorkbookHelper();
            workbook.LoadFile(path);
            Assert.Equal(new[] { "承包人主要材料" }, workbook.GetSheetNames().ToArray());
            var reader = workbook.GetSheetHelper("承包人主要材料", config);
            Assert.Equal("钢筋", reader.GetCellValue(1, 0));
            Assert.Equal(3.5, reader.GetCellValue(1, 1));
            Assert.Equal("-5", reader.GetCellValue(1, 2));
            // Row 5 was never written, and reading it yields null.
            Assert.Null(reader.GetCellValue(5, 0));
            int firstRow, firstCol, rowSpan, colSpan;
            // (3,1) lies in the merge rows 2..3 × columns 0..1. The first cell is therefore (2,0),
            // with a row span and column span of 2 each.
            Assert.True(reader.GetMergeFirstCell(3, 1, out firstRow, out firstCol, out rowSpan, out colSpan));
            Assert.Equal(new[] { 2, 0, 2, 2 }, new[] { firstRow, firstCol, rowSpan, colSpan });
        }

        [Fact]
        public void ConfigOptionComboBox_KeepsTheUsersChoice_WhateverItsDefaultWas()
        {
            var type = typeof(ExcelFaConfigHelper).Assembly.GetType("RaldaZa.ImportExcelHelpersV2.Control.ConfigOptionComboBox");
            // The test repeats for a default that is in the list, a null default, and a default
            // that is not in the list.
            foreach (var defaultValue in new[] { "甲", null, "丙" })
                using (var form = new System.Windows.Forms.Form())
                {
                    // Passing true allows a non-public parameterless constructor.
                    var box = (System.Windows.Forms.Control)Activator.CreateInstance(type, true);
                    form.Controls.Add(box);
                    // Showing the form creates the control handles before the combo box gets its
                    // items.
                    form.Show();
                    type.GetMethod("SetValue").Invoke(box, new object[] { "方式", new[] { "甲", "乙" } });
                    type.GetMethod("SetDefaultValue").Invoke(box, new object[] { defaultValue });
                    // Inited is set only after the items and default are in place. Selecting index
                    // 1 afterwards must make ExcelFaConfig report "乙", whatever the default was.
                    type.GetProperty("Inited").SetValue(box, true);
                    ((System.Windows.Forms.ComboBox)type.GetField("cbbValue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)).SelectedIndex = 1;
                    Assert.Equal("乙", type.GetProperty("ExcelFaConfig").GetValue(box));
                }
        }
    }
}
