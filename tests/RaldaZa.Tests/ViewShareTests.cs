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
            var item = new ElementCheckItem(CheckItemXml("Qd|De", "TRUE"));

            Assert.Equal("奇数单引号", item.Name);
            Assert.Equal(CheckElementType.Qd | CheckElementType.De, item.ElementType);
            Assert.True(item.HaveRepair);
            // A trailing separator is rejected.
            Assert.Throws<System.ArgumentException>(() => new ElementCheckItem(CheckItemXml("Qd|", "false")));
        }

        private class PriceComparer : AbstractComparer<decimal?>
        {
            public override IEnumerable<Difference> CalculateDifferences(decimal? obj1, decimal? obj2)
            {
                if (obj1 != obj2)
                    yield return new Difference("DJ", obj1.ToString(), obj2.ToString());
            }
        }

        [Fact]
        public void FeeComparer_Compare_ReportsTheMismatchedMemberWithBothValues()
        {
            var comparer = new PriceComparer();

            IEnumerable<Difference> differences;
            Assert.False(comparer.Compare(12.5m, 13m, out differences));
            var difference = differences.Single();
            Assert.Equal("DJ", difference.MemberPath);
            Assert.Equal("12.5", difference.Value1);
            Assert.Equal("13", difference.Value2);
            Assert.Equal(DifferenceTypes.ValueMismatch, difference.DifferenceType);

            Assert.True(comparer.Compare(7m, 7m, out differences));
            Assert.Empty(differences);

            // Without asking for the differences, the objects are judged member by member.
            var objects = new PriceObjectComparer();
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
                typeof(SetRealNameInfo).GetMethod("btnOk_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { null, System.EventArgs.Empty });
                Assert.Equal(System.Windows.Forms.DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void FeeListComparer_DifferentCounts_ReportsCountFirst()
        {
            var comparer = new FyItemsComparer();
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
            var row = new RaldaZa.QD2013.Excel.Core.CDataRow();
            row.AddValue("13", "单项工程");
            row.AddValue("4", "单项");
            row.AddValue("2", "单项工程");
            using (var form = new RaldaZa.QD2013.QdViewShare.Excel导入.ImportOptionForm())
            {
                form.Init(workspace, row);
                Assert.Equal("单项  单项工程", form.Controls.Find("tbStartCatalog", true).Single().Text);
                Assert.Same(CatalogCommandsTests.Find(workspace, "单项"), form.StartGcCatalog);
                var tree = (System.Windows.Forms.TreeView)form.Controls.Find("tvGcCatalogs", true).Single();
                Assert.Equal(new[] { "单位1", "单位2" }, tree.Nodes[0].Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text).ToArray());

                GcCatalog unit = CatalogCommandsTests.Find(workspace, "单位2");
                unit.Id = "U2";
                var sheetCatalog = new Dwgc { ShortMsg = "单位2" };
                form.ReBuildCatalog(tree.Nodes[0], sheetCatalog, "单位工程");
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                Assert.Equal(unit.Id, sheetCatalog.Id);
                Assert.Same(sheetCatalog, form.StartGcCatalog);
            }
        }

        /// <summary>
        /// The information-price download window: it offers the three price sources and the years since 2015 (this year
        /// chosen, all months); the download service (a stand-in here) finds no area and no file, so choosing the
        /// 九龙建筑信息中心 source lists no area and no information-price file.
        /// </summary>
        [Fact]
        public void InfoPriceDownloadForm_OffersThePriceSources_AndListsNothingWhenTheServiceFindsNothing()
        {
            using (var form = new RaldaZa.QD2013.QdViewShare.InfoPriceUpdateForm())
            {
                var sources = (System.Windows.Forms.TreeView)form.Controls.Find("treeView1", true).Single();
                Assert.Equal(new[] { "保定", "九龙建筑信息中心", "河北省国际招标物流国际招标区" }, sources.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text).ToArray());
                Assert.Equal(System.DateTime.Now.Year.ToString("0000"), form.SelectedYear);
                Assert.Equal("全部", form.SelectedMonth);

                sources.SelectedNode = sources.Nodes[1];
                var areas = (System.Windows.Forms.ListBox)form.Controls.Find("lstArea", true).Single();
                Assert.Empty(areas.Items);
                Assert.Empty(((System.Windows.Forms.ListView)form.Controls.Find("lstInfoPrice", true).Single()).Items);
            }
        }
    }
}
