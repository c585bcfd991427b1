/*
 * Exercises a range of view-share code: the XML check item parser, the comparer base classes, the
 * real-name dialog, the Excel import forms, the information-price windows, and the price and fee
 * forms. Most window tests build a workspace or the main window through helpers of other test
 * classes, find controls by name with Controls.Find, click buttons or raise protected handlers by
 * reflection, and then assert on the model objects. Tests that touch files or shared static state
 * (the user config, CommonValues.City, the spreadsheet loaded into WorkspaceAgent.ViewDoc, the
 * open main-window project) restore that state in finally blocks, so later tests start from the
 * same point.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Difference = ObjectsComparer.Difference;
using DifferenceTypes = ObjectsComparer.DifferenceTypes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Check;
using RaldaZa.QD2013.QdViewShare.费用项调整.FX.Comparer;
using RaldaZa.QD2013.QdViewShare.费用项调整.Services.Comparers;
using RaldaZa.QD2013.QdViewShare.问题分析;
using Xunit;

namespace RaldaZa.Tests
{
    public class ViewShareTests
    {
        /// <summary>
        /// Builds an Item element with every field a check item reads; only ElementType and
        /// HaveRepair vary between the cases.
        /// </summary>
        private static XElement CheckItemXml(string elementType, string haveRepair)
        {
            return new XElement("Item",
                new XElement("Name", "奇数单引号"),
                new XElement("ElementType", elementType),
                new XElement("Match", "'"),
                new XElement("FieldName", "Unit"),
                new XElement("CheckModel", "Count"),
                new XElement("ErrorInfo", "单位中存在奇数个单引号"),
                new XElement("HaveRepair", haveRepair));
        }

        [Fact]
        public void CheckItem_FromXml_CombinesElementTypesAndReadsRepairFlag()
        {
            // Qd|De is split on the bar and the parts are combined as flags, and the upper-case
            // TRUE is still read as true.
            var item = new ElementCheckItem(CheckItemXml("Qd|De", "TRUE"));

            Assert.Equal("奇数单引号", item.Name);
            Assert.Equal(CheckElementType.Qd | CheckElementType.De, item.ElementType);
            Assert.True(item.HaveRepair);
            // A trailing separator is rejected.
            Assert.Throws<System.ArgumentException>(() => new ElementCheckItem(CheckItemXml("Qd|", "false")));
        }

        /// <summary>
        /// A minimal comparer that reports a single difference under the member path DJ when the
        /// two prices differ, and nothing when they are equal.
        /// </summary>
        private class PriceComparer : AbstractComparer<decimal?>
        {
            public override IEnumerable<Difference> CalculateDifferences(decimal? obj1, decimal? obj2)
            {
                // Lifted decimal? equality treats two nulls as equal and a null against a value as
                // different, so a null price against a real price is reported.
                if (obj1 != obj2)
                    yield return new Difference("DJ", obj1.ToString(), obj2.ToString());
            }
        }

        [Fact]
        public void FeeComparer_Compare_ReportsTheMismatchedMemberWithBothValues()
        {
            var comparer = new PriceComparer();

            IEnumerable<Difference> differences;
            // Compare returns false and hands out the differences computed by
            // CalculateDifferences; the three-argument Difference defaults its type to
            // ValueMismatch.
            Assert.False(comparer.Compare(12.5m, 13m, out differences));
            var difference = differences.Single();
            Assert.Equal("DJ", difference.MemberPath);
            // Decimal ToString keeps the scale, so 12.5m prints as 12.5 and 13m prints as 13 (with
            // a culture that uses a dot as the decimal separator).
            Assert.Equal("12.5", difference.Value1);
            Assert.Equal("13", difference.Value2);
            Assert.Equal(DifferenceTypes.ValueMismatch, difference.DifferenceType);

            Assert.True(comparer.Compare(7m, 7m, out differences));
            Assert.Empty(differences);

            // Without asking for the differences, the objects are judged member by member.
            var objects = new PriceObjectComparer();
            // PriceObjectComparer yields no differences at all, so the false result for 3 against
            // 4 cannot come from CalculateDifferences.
            Assert.True(objects.Compare(new Price { DJ = 3m }, new Price { DJ = 3m }));
            Assert.False(objects.Compare(new Price { DJ = 3m }, new Price { DJ = 4m }));
        }

        private class Price
        {
            public decimal DJ { get; set; }
        }

        private class PriceObjectComparer : AbstractComparer<Price>
        {
            public override IEnumerable<Difference> CalculateDifferences(Price obj1, Price obj2)
            {
                // Yields nothing for any pair; it exists only so the overload of Compare without
                // differences can be checked on its own.
                yield break;
            }
        }

        [Fact]
        public void RealNameDialog_WithIdentities_ShowsTheFirstIdentitysName()
        {
            var idents = new Dictionary<string, MyIdentInfo>
            {
                { "锁一", new MyIdentInfo { Mc = "甲公司" } },
                { "锁二", new MyIdentInfo { Mc = "乙公司" } },
            };
            // The dialog is only constructed and never shown; RealName is filled in from the
            // identities when the dialog is created.
            using (var dialog = new SetRealNameInfo(idents, "手填名称"))
            {
                Assert.Equal("甲公司", dialog.RealName);
            }
            // Without identities it keeps the given name.
            using (var dialog = new SetRealNameInfo(new Dictionary<string, MyIdentInfo>(), "手填名称"))
            {
                Assert.Equal("手填名称", dialog.RealName);
            }
        }

        [Fact]
        public void RealNameDialog_OkWithAnIdentity_ClosesWithOk()
        {
            var idents = new Dictionary<string, MyIdentInfo> { { "锁一", new MyIdentInfo { Mc = "甲公司" } } };
            using (var dialog = new SetRealNameInfo(idents, ""))
            {
                // btnOk_Click is private, so it is invoked by reflection with a null sender and
                // empty event arguments.
                typeof(SetRealNameInfo).GetMethod("btnOk_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { null, System.EventArgs.Empty });
                // The form was never shown, so the OK result comes from the handler setting
                // DialogResult itself.
                Assert.Equal(System.Windows.Forms.DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void FeeListComparer_DifferentCounts_ReportsCountFirst()
        {
            var comparer = new FyItemsComparer();
            // One fee item is compared against an empty list: the first difference is the Count
            // mismatch with the values 1 and 0, and an element-count mismatch follows among the
            // rest.
            var differences = comparer.CalculateDifferences(new List<FyItem> { new FyItem() }, new List<FyItem>()).ToList();
            Assert.Equal("Count", differences[0].MemberPath);
            Assert.Equal("1", differences[0].Value1);
            Assert.Equal("0", differences[0].Value2);
            Assert.Contains(differences.Skip(1), d => d.DifferenceType == ObjectsComparer.DifferenceTypes.NumberOfElementsMismatch);
        }

        /// <summary>
        /// The Excel import's start-position form: shown for a sheet whose first catalog row is a 单项工程 named like one of
        /// the project's, it names that row, finds the project's 单项工程 and lists the project's catalog tree; finding the
        /// sheet's 单位工程 in the tree takes that catalog's id and closes with OK.
        /// </summary>
        [Fact]
        public void ExcelImportStartForm_FindsTheProjectsCatalogNamedByTheSheet_AndClosesWithOkOnceItIsFoundInTheTree()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            // The values in the row name the catalog kind 单项工程 and the name 单项, which is the name
            // of a 单项工程 in the runner workspace.
            var row = new RaldaZa.QD2013.Excel.Core.CDataRow();
            row.AddValue("13", "单项工程");
            row.AddValue("4", "单项");
            row.AddValue("2", "单项工程");
            using (var form = new RaldaZa.QD2013.QdViewShare.Excel导入.ImportOptionForm())
            {
                form.Init(workspace, row);
                // The start-catalog box shows the sheet row's name and its kind, separated by two
                // spaces.
                Assert.Equal("单项  单项工程", form.Controls.Find("tbStartCatalog", true).Single().Text);
                // The start catalog is the workspace's own object, not a copy.
                Assert.Same(CatalogCommandsTests.Find(workspace, "单项"), form.StartGcCatalog);
                var tree = (System.Windows.Forms.TreeView)form.Controls.Find("tvGcCatalogs", true).Single();
                // Under the tree's root node, the first child is the 单项工程 and its children are the
                // two unit projects.
                Assert.Equal(new[] { "单位1", "单位2" }, tree.Nodes[0].Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text).ToArray());

                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位2");
                // A distinct id is set so the test can show that the id is copied from the found
                // catalog.
                unit.Id = "U2";
                var sheetCatalog = new Dwgc { ShortMsg = "单位2" };
                // The sheet catalog's ShortMsg 单位2 is matched against the 单位工程 nodes under the
                // root, so U2 is copied onto sheetCatalog, which then becomes the start catalog,
                // and the form closes with OK.
                form.ReBuildCatalog(tree.Nodes[0], sheetCatalog, "单位工程");
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                Assert.Equal(unit.Id, sheetCatalog.Id);
                Assert.Same(sheetCatalog, form.StartGcCatalog);
            }
        }

        /// <summary>
        /// 系统 > 下载信息价 of the main window opens the information-price download window: it offers the three price
        /// sources and the years since 2015 (this year chosen, all months); the download service (a stand-in here) finds
        /// no area and no file, so choosing the 九龙建筑信息中心 source lists no area and no information-price file.
        /// </summary>
        [Fact]
        public void InfoPriceDownload_FromTheSystemMenu_OffersThePriceSources_AndListsNothingWhenTheServiceFindsNothing()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // The menu strip is found by type, and its items are found below by their control
            // names, not by their captions.
            var menu = app.MainForm.Controls.OfType<System.Windows.Forms.MenuStrip>().Single();
            var system = (System.Windows.Forms.ToolStripMenuItem)menu.Items["miSystem"];
            var download = system.DropDownItems["下载信息价ToolStripMenuItem"];
            Assert.Equal("下载信息价", download.Text);
            string[] sources = null;
            string year = null, month = null;
            int areas = -1, files = -1;
            // The window is handled inside the callback while it is open, so the values it shows
            // are captured into the locals declared above; areas and files start at -1 so an unset
            // value cannot pass as an empty list.
            DialogJobsTests.RunAnswered<RaldaZa.QD2013.QdViewShare.InfoPriceUpdateForm>(() => download.PerformClick(), form =>
            {
                var tree = (System.Windows.Forms.TreeView)form.Controls.Find("treeView1", true).Single();
                sources = tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text).ToArray();
                year = form.SelectedYear;
                month = form.SelectedMonth;
                // Selecting the second source is what makes the form ask the service for areas and
                // files; since the service finds nothing, both lists stay empty.
                tree.SelectedNode = tree.Nodes[1];
                areas = ((System.Windows.Forms.ListBox)form.Controls.Find("lstArea", true).Single()).Items.Count;
                files = ((System.Windows.Forms.ListView)form.Controls.Find("lstInfoPrice", true).Single()).Items.Count;
                // Closing the window from inside the callback lets the menu click return.
                form.Close();
            });
            Assert.Equal(new[] { "保定", "九龙建筑信息中心", "河北省国际招标物流国际招标区" }, sources);
            // The format 0000 pads the year to four digits, which matches the text the form
            // offers.
            Assert.Equal(System.DateTime.Now.Year.ToString("0000"), year);
            Assert.Equal("全部", month);
            Assert.Equal(0, areas);
            Assert.Equal(0, files);
        }

        /// <summary>
        /// Builds a sheet row with only a 序号 and a 名称 value, which is enough for the picker to list
        /// and match it.
        /// </summary>
        private static RaldaZa.QD2013.Excel.Core.CDataRow SheetRow(string serial, string name)
        {
            var row = new RaldaZa.QD2013.Excel.Core.CDataRow();
            row.AddValue("序号", serial);
            row.AddValue("名称", name);
            return row;
        }

        /// <summary>
        /// The sheet-row picker of an Excel quantity import: it opens on all the sheet's rows with the bill's formula, and
        /// a double-clicked row becomes the bill's only match and closes its window with OK.
        /// </summary>
        [Fact]
        public void SheetRowPicker_ListsTheSheetsRows_AndTheDoubleClickedRowBecomesTheBillsMatch()
        {
            var first = SheetRow("1.1", "土方开挖");
            var second = SheetRow("2.1", "砖墙");
            var third = SheetRow("2.2", "抹灰");
            // The bill's Excel row is the second row and its current match is the first, so after
            // the double-click the match must be replaced, not appended to.
            var rowData = new RaldaZa.QD2013.QdViewShare.Common.RowData
            {
                FxColumnData = new XmItem { BH = "010401003001", MC = "实心砖墙", JSS = "2*3" },
                ExcelColumnData = second,
                MatchedExcelData = new List<RaldaZa.QD2013.Excel.Core.CDataRow> { first }
            };
            // A host form is needed because the picker closes its parent window by setting that
            // window's DialogResult.
            using (var form = new System.Windows.Forms.Form())
            {
                var picker = new RaldaZa.QD2013.QdViewShare.Common.ExcelMaterialData工程量(rowData, new List<RaldaZa.QD2013.Excel.Core.CDataRow> { first, second, third }, new List<string> { "名称" });
                form.Controls.Add(picker);
                picker.BindAllDatas();
                var list = (System.Windows.Forms.ListBox)picker.Controls.Find("lbMaterials", true).Single();
                Assert.Equal(new[] { first, second, third }, list.Items.Cast<RaldaZa.QD2013.Excel.Core.CDataRow>().ToArray());
                // FxGcl shows the bill's JSS formula as text, not its value of 6.
                Assert.Equal("2*3", picker.FxGcl);

                list.SelectedItem = third;
                // OnDoubleClick is protected, so it is raised by reflection on the list box with
                // the third row selected.
                typeof(System.Windows.Forms.Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(list, new object[] { System.EventArgs.Empty });
                Assert.Equal(new[] { third }, rowData.MatchedExcelData.ToArray());
                Assert.Same(third, picker.SelectData);
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
            }
        }

        /// <summary>
        /// The history-data list window: it lists the project files the history search reads; the row deleted is gone
        /// from the list file once OK is clicked, while the list the window was opened on keeps it.
        /// </summary>
        [Fact]
        public void HistoryDataListForm_DeletesTheChosenProjectFile_AndOkSavesTheList()
        {
            // A unique temporary folder keeps the list file and the project files apart from other
            // runs, and it is removed as a whole in finally.
            var dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "raldaza-historylist-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            try
            {
                var listFile = System.IO.Path.Combine(dir, "list.json");
                foreach (var name in new[] { "教学楼", "办公楼" })
                {
                    var project = System.IO.Path.Combine(dir, name + ".gc");
                    System.IO.File.WriteAllText(project, "x");
                    // A new config is opened on the same list file for each project, and each
                    // appends to what the earlier one saved, so the file ends up with both
                    // projects in order.
                    new RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchConfig(listFile).AppendByGcFile(project);
                }
                // This instance is loaded before the form opens; the check at the end shows that
                // the window saves its own copy and leaves this one at two items.
                var config = new RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchConfig(listFile);
                using (var form = new RaldaZa.QD2013.QdViewShare.我的本地工程数据.ConfigSearchLocalListDataForm(config))
                {
                    // Showing the form matters because Button.PerformClick does nothing on a
                    // control that cannot be selected.
                    form.Show();
                    var grid = (System.Windows.Forms.DataGridView)form.Controls.Find("dgvData", true).Single();
                    Assert.Equal(new[] { System.IO.Path.Combine(dir, "教学楼.gc"), System.IO.Path.Combine(dir, "办公楼.gc") },
                        grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => (string)r.Cells["colFileName"].Value).ToArray());

                    // The grid may select its first row by default, so the selection is cleared
                    // and then set to row 0 only, the 教学楼 project.
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    ((System.Windows.Forms.Button)form.Controls.Find("btnDelete", true).Single()).PerformClick();
                    ((System.Windows.Forms.Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
                    Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                }
                // A fresh config read from the list file shows that only 办公楼 was saved; item names
                // are the file names without the .gc extension.
                Assert.Equal(new[] { "办公楼" }, new RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchConfig(listFile).Items.Select(i => i.Name).ToArray());
                Assert.Equal(2, config.Items.Count);
            }
            finally
            {
                System.IO.Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The material check window: it lists each material to check with its price and the range its price should be
        /// in; the price typed in is kept as the check's price and, on 检查完毕, becomes the material's price.
        /// </summary>
        [Fact]
        public void MaterialCheckForm_ListsTheMaterialsToCheck_AndCheckDoneGivesThemThePriceTypedIn()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 10 };
            // The cement's price of 300 lies outside the 0.3 to 0.5 range set below, so it is a
            // material the check lists.
            var cement = new HLItem { BH = "0401031", MC = "水泥", DW = "kg", SL = 0.31, DJ = 300 };
            wall.HLItems.Add(cement);
            CatalogCommandsTests.Find(workspace, "分项1").XmItems.Add(wall);
            // The range applies to the material whose code matches Bm, here the cement's code
            // 0401031.
            var config = new RaldaZa.QD2013.QDBusiness.CheckElementBusiness.ClitemConfig(
                new XElement("RangeItem", new XAttribute("Bm", "0401031"), new XAttribute("Min", "0.3"), new XAttribute("Max", "0.5")));
            using (var form = new RaldaZa.QD2013.QdViewShare.Common.材料检测窗体())
            {
                // Setting List fills the tree with one node per material and builds its memo from
                // the config's code and range.
                form.List = new Dictionary<HLItem, RaldaZa.QD2013.QDBusiness.CheckElementBusiness.ClitemConfig> { { cement, config } };
                var node = form.tlMaterial.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single();
                // Da shows the material's current DJ as a double, and SubMemo is built from the
                // config's Bm, Min and Max.
                Assert.Equal(new object[] { "0401031", "水泥", 300.0, "0401031的单价应在0.3～0.5之间" },
                    new[] { node.GetValue("Code"), node.GetValue("Name"), node.GetValue("Da"), node.GetValue("SubMemo") });

                // The typed price of 0.42 lies inside the range.
                node.SetValue("Da", 0.42);
                // The form is shown so that PerformClick on button2 (检查完毕) actually runs its
                // handler.
                form.Show();
                ((System.Windows.Forms.Button)form.Controls.Find("button2", true).Single()).PerformClick();
            }
            Assert.Equal(0.42, cement.DJ);
            // CheckedPrice keeps the price as text, formatted with the current culture as the
            // double's ToString.
            Assert.Equal(0.42.ToString(), config.CheckedPrice);
        }

        /// <summary>
        /// 更新单价 (nothing opens it; opened directly): 单价分析 prices a material from its composition, 更新单价 gives
        /// it the price in the box as one step of the workspace's history, and undoing the step gives the old price back.
        /// </summary>
        [Fact]
        public void UpdatePriceForm_AnalysesThePriceFromTheComposition_AndUpdateIsOneUndoableStep()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙", SL = 10 };
            var mortar = new HLItem { BH = "8001", MC = "砂浆", DW = "m3", SL = 0.2, DJ = 250, Da = 250 };
            // The composition prices to 300×0.31 = 93 plus 60×1.115 = 66.9, which gives the 159.9
            // expected after 单价分析.
            mortar.BcpItems = new HLList { new HLItem { BH = "0401031", DJ = 300, SL = 0.31 }, new HLItem { BH = "0403043", DJ = 60, SL = 1.115 } };
            wall.HLItems.Add(mortar);
            CatalogCommandsTests.Find(workspace, "分项1").XmItems.Add(wall);
            // The second argument 250 is the price the form starts from, and it equals the
            // mortar's current DJ and Da.
            using (var form = new RaldaZa.QD2013.QdViewShare.Common.UpdatePriceFrm(mortar, 250, workspace))
            {
                form.Show();
                System.Func<string, System.Windows.Forms.Control> control = name => form.Controls.Find(name, true).Single();
                // txtSecordPrice shows the composition as a formula, with each line's DJ and SL
                // joined by × and the lines joined by +.
                Assert.Equal("300×0.31+60×1.115", control("txtSecordPrice").Text);
                ((System.Windows.Forms.Button)control("btnCalMaterialPrice")).PerformClick();
                Assert.Equal("159.9", control("txtPrice").Text);

                ((System.Windows.Forms.Button)control("btnSingle")).PerformClick();
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                // btnSingle records Single as the range the new price applies to.
                Assert.Equal("Single", form.ApplyRange);
            }
            Assert.Equal(159.9, mortar.DJ);
            // The price change is exactly one undo step, and undoing it gives back the old DJ of
            // 250.
            Assert.Single(workspace.History.UndoStack);
            Assert.True(workspace.History.Undo());
            Assert.Equal(250, mortar.DJ);
        }

        /// <summary>
        /// A price change is refused, with nothing kept in the history, when the price is unchanged or when the item's
        /// fee is locked in a 措施项目 document.
        /// </summary>
        [Fact]
        public void UpdatePriceForm_ChangedDj_RefusesAnUnchangedPriceAndALockedFeeOfAMeasureDocument()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            // The cement's fee is locked with FyLock, and its current DJ is 300.
            var cement = new HLItem { BH = "0401031", MC = "水泥", DJ = 300, Da = 300, FyLock = true };
            bool globalSetting = false;

            // A new price equal to the current DJ of 300 is refused whatever the document kind.
            Assert.False(RaldaZa.QD2013.QdViewShare.Common.UpdatePriceFrm.ChangedDj(cement, 300, workspace, ref globalSetting));
            // Only in a 措施项目 document does the fee lock take effect, so the different price of 320
            // is refused here too.
            workspace.Document.Kind = elemType.措施项目;
            Assert.False(RaldaZa.QD2013.QdViewShare.Common.UpdatePriceFrm.ChangedDj(cement, 320, workspace, ref globalSetting));

            // Neither refusal changes the global-setting flag, the price or the history.
            Assert.False(globalSetting);
            Assert.Equal(300, cement.DJ);
            Assert.Empty(workspace.History.UndoStack);
        }

        /// <summary>
        /// A material of ClitemType 1 whose source id a scheme number names: the number, ahead of the scheme's others,
        /// takes the new price.
        /// </summary>
        [Fact]
        public void UpdatePriceForm_ChangedDj_GivesTheSchemeNumberNamingTheMaterialTheNewPrice()
        {
            DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
            // ClitemType 1 together with RelaSourceId 7 marks the cement as tied to a scheme
            // number by its source id.
            var cement = new HLItem { BH = "0401031", MC = "水泥", DJ = 300, Da = 300, ClitemType = 1, RelaSourceId = 7 };
            var numbers = workspace.Document.CurrentHcfa.DataProperty.注追计算数字;
            // The entry 水泥价 holds 7, the cement's RelaSourceId, so it names the material; 砂价 holds
            // 60, which names nothing here.
            numbers["水泥价"] = 7;
            numbers["砂价"] = 60;
            bool globalSetting = false;

            Assert.True(RaldaZa.QD2013.QdViewShare.Common.UpdatePriceFrm.ChangedDj(cement, 320, workspace, ref globalSetting));

            // Only 水泥价 takes the new price of 320; 砂价 keeps 60.
            Assert.Equal(new[] { 320.0, 60 }, new[] { numbers["水泥价"], numbers["砂价"] });
        }

        /// <summary>
        /// 费用修改向导 (UnifyFyFrm; nothing opens it, opened directly) for the 取费 rows of the active catalog: it lists
        /// them checked, and OK in 使用指定费用项 mode leaves the catalog only the rows still checked.
        /// </summary>
        [Fact]
        public void UnifyFeeForm_OkWithARowCleared_LeavesTheActiveCatalogOnlyTheCheckedRows()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            // Opens the runner project in the main window, which the finally block closes again.
            DocumentWorkspace workspace = ProjectPagesTests.RunnersProjectInTheMainWindow(app);
            try
            {
                Fxgc part = (Fxgc)CatalogCommandsTests.Find(workspace, "分项1");
                var glf = new FyItem { BH = "GLF", MC = "管理费" };
                var lr = new FyItem { BH = "LR", MC = "利润" };
                part.FyItems = new FyList { glf, lr };
                // The form reads its rows from the workspace's active catalog, so the part with
                // the two fee items is made active first.
                workspace.ActiveCatalog = part;
                // The dirty flag is cleared so the later check shows that OK marked the document
                // changed.
                workspace.Document.DirtyFlags.Dirty = false;
                using (var form = new RaldaZa.QD2013.QdViewShare.Common.UnifyFyFrm(workspace, FyTableType.取费))
                {
                    var rows = (RaldaZa.UIControl.cxTreeList)form.Controls.Find("FyxTreeList", true).Single();
                    // Each node's Tag column holds the FyItem it lists, and the rows keep the
                    // order of the catalog's list.
                    Assert.Equal(new object[] { glf, lr }, rows.Nodes.Select(node => node["Tag"]));
                    Assert.All(rows.Nodes, node => Assert.True(node.Checked));
                    // Unchecks the LR row, so only GLF should remain after OK.
                    rows.Nodes[1].Checked = false;
                    form.Show();
                    ((System.Windows.Forms.Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
                    Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                }
                Assert.Equal(new[] { glf }, part.FyItems.Cast<FyItem>());
                Assert.True(workspace.Document.DirtyFlags.Dirty);
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// The brand-price window: with no other brand of the material known (the brand-price information is empty here),
        /// it offers no name and lists no offer, and picks no material.
        /// </summary>
        [Fact]
        public void BrandPriceForm_WithNoBrandPriceInformation_OffersNothingToPick()
        {
            var helper = new RaldaZa.QD2013.QDCommon.PpjHelper();
            // The helper only holds the material; no brand-price data is loaded, so the form has
            // nothing to offer.
            helper.SetMat(new MaterialData { BH = "0401031", MC = "水泥", GG = "P.O42.5" });
            using (var form = new RaldaZa.QD2013.QdViewShare.品牌价窗体.PpjFrm(helper))
            {
                var offers = (System.Windows.Forms.ListView)form.Controls.Find("listView", true).Single();
                Assert.Empty(offers.Items);
                // With no offer picked, the form returns null instead of a material.
                Assert.Null(form.GetMaterialData());
            }
        }
            /// <summary>
        /// Runs the body over a local information-price folder (province\city\county\file) set as the user's, with the
        /// user settings taken away afterwards.
        /// </summary>
        private static void WithLocalPriceFolder(System.Action<string> body)
        {
            // A Guid-named temporary root keeps runs apart; the 福建省 folder below it is the
            // province level the panel reads.
            string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N"));
            // Two monthly files lie in one county of one city, one file in another county of that
            // city, and one in a county of a second city whose name uses a different month format.
            foreach (string file in new[] { @"福州市/鼓楼区/2024年05月福州市信息价.xml", @"福州市/鼓楼区/2024年06月福州市信息价.xml",
                @"福州市/仓山区/2024年05月仓山区信息价.xml", @"厦门市/思明区/2024-05厦门市信息价.xml" })
            {
                string path = System.IO.Path.Combine(root, "福建省", file);
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                // Every file holds the same single cement price of 412.5, so tests can check that
                // a loaded file's price reached the model.
                System.IO.File.WriteAllText(path, "<Root><InfoPrice Bh=\"0401031\" Mc=\"水泥\" Dw=\"t\" Price=\"412.5\"/></Root>");
            }
            // Points the user setting for the information-price folder at the temporary root, so
            // the panel reads the folders made above.
            RaldaZa.QD2013.QDCommon.G.Param.UserConfig.SetConfigKeyValue(RaldaZa.QD2013.QDCommon.GcTzConfigItem.XxjFilePath, root);
            try
            {
                body(root);
            }
            finally
            {
                // The user settings are kept in Setups/XxjUserConfig.ini under the program's
                // start-up folder; deleting it drops the folder path and any city or county the
                // body chose.
                System.IO.File.Delete(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Setups", "XxjUserConfig.ini"));
                System.IO.Directory.Delete(root, true);
            }
        }

        /// <summary>Chooses the city and county in the panel and lists their files (刷新).</summary>
        private static void ChooseCounty(System.Windows.Forms.Control panel, string city, string county)
        {
            System.Func<string, DevExpress.XtraEditors.ComboBoxEdit> box = name => (DevExpress.XtraEditors.ComboBoxEdit)panel.Controls.Find(name, true).Single();
            // IndexOf gives -1 for a name not in the list, which leaves the box without a choice.
            box("cbxCity2").SelectedIndex = box("cbxCity2").Properties.Items.IndexOf(city);
            // The county box is filled from the chosen city, so the city must be set before the
            // county is looked up.
            box("cbxCounty2").SelectedIndex = box("cbxCounty2").Properties.Items.IndexOf(county);
            ((System.Windows.Forms.Button)panel.Controls.Find("button1", true).Single()).PerformClick();
        }

        /// <summary>
        /// The information-price file panel (XxjFilesControl; opened directly): it offers the city folders, a city
        /// its county folders, keeps the choice in the user settings, 刷新 lists the chosen county's files, and a month
        /// picked in its month picker lists that month's file.
        /// </summary>
        [Fact]
        public void InfoPriceFilePanel_ChoosingCityAndCounty_ListsThatCountysLocalFiles()
        {
            WithLocalPriceFolder(root =>
            {
                using (var form = new System.Windows.Forms.Form())
                {
                    var panel = new RaldaZa.QD2013.QdViewShare.XxjFilesControl { Dock = System.Windows.Forms.DockStyle.Fill };
                    form.Controls.Add(panel);
                    form.Show();
                    // Init is given an empty price table, so no file is already linked and the
                    // panel lists only the local files.
                    panel.Init(new GcClTable());
                    var cities = (DevExpress.XtraEditors.ComboBoxEdit)panel.Controls.Find("cbxCity2", true).Single();
                    // The items are sorted before comparing because the folder listing order is
                    // not fixed; the empty entry sorts first.
                    Assert.Equal(new object[] { "", "厦门市", "福州市" }, cities.Properties.Items.Cast<object>().OrderBy(p => p));

                    ChooseCounty(panel, "福州市", "鼓楼区");

                    // Only the two files of the chosen county are listed; the file of the other
                    // county and the one in the other city are left out.
                    var listed = panel.GetAllIlbXxjItems().ToList();
                    Assert.Equal(new[] { "2024年05月福州市信息价", "2024年06月福州市信息价" }, listed.Select(p => p.Name));
                    Assert.All(listed, p => Assert.True(p.FileItem.IsDownLoad()));
                    // The month 05 in the file name is kept in ls_tb_quarter as 5, without the
                    // leading zero.
                    Assert.Equal("5", listed[0].FileItem.ls_tb_quarter);

                    // Each month picked in the month picker lists that month's file.
                    var month = (System.Windows.Forms.DateTimePicker)panel.Controls.Find("dtpFilter", true).Single();
                    ((DevExpress.XtraEditors.PopupContainerEdit)panel.Controls.Find("popXxj", true).Single()).ShowPopup();
                    // Only the year and month of the date count; the day of 10 is arbitrary.
                    month.Value = new System.DateTime(2024, 5, 10);
                    Assert.Equal(new[] { "2024年05月福州市信息价" }, panel.GetAllIlbXxjItems().Select(p => p.Name));
                    month.Value = new System.DateTime(2024, 6, 10);
                    Assert.Equal(new[] { "2024年06月福州市信息价" }, panel.GetAllIlbXxjItems().Select(p => p.Name));
                }
                // The panel's choice outlives the form in the user config, which
                // WithLocalPriceFolder deletes afterwards.
                var config = RaldaZa.QD2013.QDCommon.G.Param.UserConfig;
                Assert.Equal("福州市", config.GetConfigKeyValue(RaldaZa.QD2013.QDCommon.GcTzConfigItem.CityArea));
                Assert.Equal("鼓楼区", config.GetConfigKeyValue(RaldaZa.QD2013.QDCommon.GcTzConfigItem.CountyArea));
            });
        }

        /// <summary>
        /// 信息价检查 (NoXXJ2; nothing opens it, opened directly) for a project with no information-price file: the
        /// file chosen in its panel becomes the project's on 确定, and the window closes with OK.
        /// </summary>
        [Fact]
        public void InfoPriceCheckWindow_OkWithAFileChosen_MakesItTheProjectsInformationPriceFile()
        {
            WithLocalPriceFolder(root =>
            {
                DocumentWorkspace workspace = WorkspaceRunnerTests.NewWorkspace();
                Document document = workspace.Document;
                // FileType 福州 ties the project to the city whose folder holds the files chosen
                // below.
                document.Info = new TempleteInfo { FileType = "福州" };
                // The document is assigned before Init, which reads it to set up the window's
                // panel.
                using (var form = new NoXXJ2 { Document = document })
                {
                    form.Init();
                    form.Show();
                    var panel = form.Controls.Find("xxjFilesControl1", true).Single();
                    ChooseCounty(panel, "福州市", "鼓楼区");
                    // The file is chosen by typing its name into cbxMachineSet, the name it is
                    // listed under.
                    panel.Controls.Find("cbxMachineSet", true).Single().Text = "2024年06月福州市信息价";
                    ((System.Windows.Forms.Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
                    Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                }
                // InformationFile holds the full path of the chosen file, so only its end is
                // compared.
                Assert.EndsWith("2024年06月福州市信息价.xml", document.Info.InformationFile);
                // Loading the file gives the project one information price, the cement's 412.5
                // from the file's content.
                Assert.Equal(412.5, document.ListInfoPrice.Single().Price);
            });
        }
            /// <summary>
        /// 更换价格文件 (ChangeYzgjXxjFrm; nothing opens it, opened directly) on the open project: 确定 records the change
        /// and makes the project's price file chosen its information-price file, its lines taking the file's prices.
        /// </summary>
        [Fact]
        public void ChangePriceFileForm_Ok_LoadsTheChosenPriceFileIntoTheProjectAndRecordsTheChange()
        {
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(file, "<Root><InfoPrice Bh=\"0401031\" Mc=\"水泥\" Price=\"412.5\"/></Root>");
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectPagesTests.RunnersProjectInTheMainWindow(app);
            Document document = workspace.Document;
            // Ident 7 is what SelectedXxjIdent points at below; LocalPath points at the temporary
            // file that holds the prices.
            var priceFile = new XxjFileItem { Name = "2024年05月预制构件信息价", FileName = "yzgj.xml", LocalPath = file, Ident = 7 };
            // The project's price table is replaced, so this file is the only one the form can
            // offer.
            document.GcClTable = new GcClTable { XxjFileItems = new ElementList<XxjFileItem> { priceFile } };
            var cement = new HLItem { BH = "0401031", MC = "水泥", SL = 0.2, DJ = 300, Da = 300 };
            var wall = new XmItem { BH = "010401003001", MC = "实心砖墙" };
            wall.HLItems.Add(cement);
            CatalogCommandsTests.Find(workspace, "分项1").XmItems.Add(wall);
            string archive = null;
            try
            {
                RaldaZa.QD2013.QdViewShare.XxjFilesControl panel;
                // The constructor hands out the panel it builds; SelectedXxjIdent 7 picks
                // priceFile.
                using (var form = new RaldaZa.QD2013.计价依据.ChangeYzgjXxjFrm(workspace, out panel) { SelectedXxjIdent = 7 })
                {
                    Assert.NotNull(panel);
                    // The archive path is read before OK, because the change record is written
                    // there and the file is deleted in finally.
                    archive = panel.ArchiveFile;
                    form.Show();
                    ((System.Windows.Forms.Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
                    Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                }
                // The cement's code 0401031 matches the file's entry, so its DJ goes from 300 to
                // 412.5.
                Assert.Equal(412.5, cement.DJ);
                Assert.Equal(412.5, document.ListInfoPrice.Single().Price);
                Assert.Contains("2024年05月预制构件信息价", System.IO.File.ReadAllText(archive));
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
                System.IO.File.Delete(file);
                // The archive path stays null if the form failed before the panel was read, so
                // there is nothing to delete then.
                if (archive != null)
                    System.IO.File.Delete(archive);
            }
        }
            /// <summary>
        /// 修改局部计价依据 (ChangeXxjFrm; nothing opens it, opened directly) on the open project: its unit projects are
        /// listed ticked, the bulletin chosen in the panel becomes theirs and the project's default price file on 确定,
        /// which notes each change and tells the unit projects changed.
        /// </summary>
        [Fact]
        public void ChangeValuationBasisForm_Ok_GivesTheTickedUnitProjectsTheBulletinChosen()
        {
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            DocumentWorkspace workspace = ProjectPagesTests.RunnersProjectInTheMainWindow(app);
            Document document = workspace.Document;
            // The May file starts as the project's default; the checks after OK show the default
            // moving to June.
            var may = new XxjFileItem { Name = "2024年05月信息价", FileName = "05.xml", Ident = 11, IsDefault = true };
            var june = new XxjFileItem { Name = "2024年06月信息价", FileName = "06.xml", Ident = 12 };
            document.GcClTable = new GcClTable { XxjFileItems = new ElementList<XxjFileItem> { may, june } };
            try
            {
                var told = new List<string>();
                using (var form = new RaldaZa.QD2013.计价依据.ChangeXxjFrm(workspace))
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    form.Show();
                    var tree = (System.Windows.Forms.TreeView)form.Controls.Find("treeView1", true).Single();
                    // Both unit projects of the runner project start ticked.
                    Assert.Equal(new[] { "单位1", "单位2" }, tree.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Where(n => n.Checked).Select(n => n.Text));
                    ((RaldaZa.QD2013.QdViewShare.XxjFilesControl)form.Controls.Find("xxjFilesControl", true).Single()).popXxjTxtBox.SelectedIndex = 1;
                    timer.Tick += (sender, e) =>
                    {
                        // The box is found by its type name among the open forms, and only while
                        // it is visible.
                        var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        var ok = box == null ? null : box.Controls.OfType<System.Windows.Forms.Button>().FirstOrDefault();
                        // No box is open yet, so this tick waits for a later one.
                        if (ok == null) return;
                        // Records the box's caption before clicking its first button, so the
                        // number of boxes shown can be checked.
                        told.Add(box.Text);
                        ok.PerformClick();
                    };
                    timer.Start();
                    ((System.Windows.Forms.Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
                }
                // Ident 12 is the June file's, the item at index 1 chosen in the panel.
                Assert.All(new[] { "单位1", "单位2" }, name => Assert.Equal(12, ((Dwgc)CatalogCommandsTests.Find(workspace, name)).JyjgXxjItemIdent));
                Assert.True(june.IsDefault);
                Assert.False(may.IsDefault);
                // Only one message box was shown for the two changed unit projects.
                Assert.Single(told);
                Assert.Contains(RaldaZa.QD2013.计价依据.XxjService.ChgNetContents, p => p.Value == "修改了单位工程[单位2]的计价依据！");
            }
            finally
            {
                ProjectFileJobsTests.CloseView(app, workspace);
            }
        }

        /// <summary>
        /// 选择询价文件 (SelectXxjFrm; nothing opens it, opened directly): choosing a county of the program's city that is not
        /// the last of its city lists the workbook's inquiry files of that county.
        /// </summary>
        [Fact]
        public void SelectInquiryFileForm_CountyNotLastOfItsCity_ListsItsInquiryFiles()
        {
            string city = RaldaZa.QD2013.计价依据.CommonValues.City;
            // Builds a workbook in memory whose only content is a defined name pointing at A1 of
            // Sheet1; the form lists defined names, not sheet contents.
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            book.CreateSheet("Sheet1");
            NPOI.SS.UserModel.IName name = book.CreateName();
            name.NameName = "询价稿_四川省成都市_锦江区安装";
            name.RefersToFormula = "Sheet1!$A$1";
            var stream = new System.IO.MemoryStream();
            book.Write(stream);
            // The bytes are loaded into the shared spreadsheet document that the form reads,
            // replacing whatever it held.
            RaldaZa.QD2013.计价依据.WorkspaceAgent.ViewDoc.LoadDocument(stream.ToArray(), DevExpress.Spreadsheet.DocumentFormat.Xlsx);
            // The original city was saved above, so finally can restore it.
            RaldaZa.QD2013.计价依据.CommonValues.City = "四川省/成都市";
            try
            {
                using (var form = new RaldaZa.QD2013.计价依据.SelectXxjFrm())
                {
                    form.Show();
                    var tree = (System.Windows.Forms.TreeView)form.Controls.Find("tvArea", true).Single();
                    // The area nodes are added by hand: a city node with two county nodes, so the
                    // chosen county 锦江区 is not the last one of its city.
                    System.Windows.Forms.TreeNode cityNode = tree.Nodes.Add("四川省成都市");
                    System.Windows.Forms.TreeNode county = cityNode.Nodes.Add("锦江区.xlsx");
                    cityNode.Nodes.Add("青羊区.xlsx");
                    tree.SelectedNode = county;
                    var list = (System.Windows.Forms.ListBox)form.Controls.Find("lboxInfoPrice", true).Single();
                    // The defined name carries the city and county of the chosen node, so it is
                    // the one inquiry file listed.
                    Assert.Equal(new[] { "询价稿_四川省成都市_锦江区安装" }, list.Items.Cast<object>().Select(i => i.ToString()));
                }
            }
            finally
            {
                RaldaZa.QD2013.计价依据.CommonValues.City = city;
                // An empty workbook is loaded so the defined name made here does not stay in the
                // shared document.
                stream = new System.IO.MemoryStream();
                new NPOI.XSSF.UserModel.XSSFWorkbook().Write(stream);
                RaldaZa.QD2013.计价依据.WorkspaceAgent.ViewDoc.LoadDocument(stream.ToArray(), DevExpress.Spreadsheet.DocumentFormat.Xlsx);
            }
        }
    }
}
