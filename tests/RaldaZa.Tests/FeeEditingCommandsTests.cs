using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using Xunit;
using 费用编辑.Forms;

namespace RaldaZa.Tests
{
    /// <summary>
    /// The fee-editing commands (费用编辑.插入, 增加子项, 其他费_增加子项, 其他费_删除, 造价汇总_插入到所有分项
    /// and 增加默认费用) run from a fee view of a unit of a project made from the shipped template, found
    /// by name through the view's action factory and run by the workspace's runner.
    /// </summary>
    public class FeeEditingCommandsTests
    {
        private static Document NewDocument()
        {
            AppStart.Init(null);
            return new creator_ZybgGcmb(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "默认模式" + FileExtension.Document_Ex)).Do();
        }

        private static FyTable NewTable(GcCatalog unit, FyTableType type)
        {
            unit.FyTables = new FyTableList();
            FyTable table = unit.FyTables.FindOrCreateTable(type);
            table.FyItems = new FyList(table);
            return table;
        }

        private static FyItem Add(FyList list, string mc, string code = null)
        {
            FyItem item = list.Insert();
            item.MC = mc;
            item.Code = code;
            return item;
        }

        /// <summary>
        /// A fee view on the table, its tree holding the table's items (children under their parents)
        /// and focused on the given item.
        /// </summary>
        private static BaseFeeFormExpansion ViewOn(Document document, FyTable table, FyItem focused)
        {
            var tree = new cxTreeList();
            tree.FocusedColumn = tree.Columns.AddField("MC");
            var view = new BaseFeeFormExpansion { FyTable = table, OperatingTreeList = tree, Workspace = new DocumentWorkspace { Document = document, AppWorkspace = Global.AppWorkspace } };
            Action<FyList, DevExpress.XtraTreeList.Nodes.TreeListNode> fill = null;
            fill = (list, parent) =>
            {
                foreach (FyItem item in list)
                {
                    var node = tree.AddNode(item, parent);
                    if (item == focused) tree.FocusedNode = node;
                    fill(item.FyItems, node);
                }
            };
            fill(table.FyItems, null);
            return view;
        }

        [Fact]
        public void Insert_PutsASubmittedFeeBeforeTheFocusedOne_AndPointsItAtTheListsAuditReduction()
        {
            Document document = NewDocument();
            FyTable table = NewTable(document.Add().Add(), FyTableType.FyQt);
            FyItem design = Add(table.FyItems, "设计费");
            FyItem reduction = Add(table.FyItems, "经审减金额");
            reduction.FYLX = "经审减金额";
            reduction.Id = "JSJ";
            reduction.Jsjg = "100";

            Assert.True(ViewOn(document, table, design).InvokeAction("费用编辑.插入"));

            FyItem added = table.FyItems[0];
            Assert.Equal(new[] { "", "设计费", "经审减金额" }, table.FyItems.Select(f => f.MC));
            Assert.Equal("1", added.SubmitScope);
            Assert.Equal("JSJ", added.FindInAttExtention("JSSSBFB"));
            Assert.Equal("0", reduction.Jsjg);
            Assert.Equal("1", reduction.Csbl);
        }

        [Fact]
        public void AddChild_UnderAnOtherFeeItem_CopiesItsValuesAndCodesItAfterItsName()
        {
            Document document = NewDocument();
            FyTable table = NewTable(document.Add().Add(), FyTableType.FyQt);
            FyItem other = Add(table.FyItems, "其他费用", "E-其他费用-");
            other.IsBdOtherFy = true;
            other.Objname = "管理费";
            other.Jsjg = "200";
            FyItem plain = Add(table.FyItems, "设计费", "E-设计费");

            var view = ViewOn(document, table, other);
            Assert.True(view.InvokeAction("费用编辑.增加子项"));
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.Nodes[1];
            Assert.True(view.InvokeAction("费用编辑.增加子项"));

            FyItem copy = other.FyItems.Single();
            Assert.Equal(new[] { "E-其他费用-管理费", "其他费用", "200", "费用其他" }, new[] { copy.Code, copy.MC, copy.Jsjg, copy.Fylb });
            Assert.Same(other, copy.Parent);
            Assert.Equal(new[] { "J-其他费用-" }, plain.FyItems.Select(f => f.Code));
        }

        [Fact]
        public void OtherFeeAddChild_OnlyUnderTheOtherFeesGroup()
        {
            Document document = NewDocument();
            FyTable table = NewTable(document.Add().Add(), FyTableType.FyQt);
            FyItem group = Add(table.FyItems, "其他费用", "F-其他费用");
            FyItem survey = Add(group.FyItems, "勘察费", "F-其他费用-勘察费");
            FyItem outside = Add(table.FyItems, "税金", "F-税金");

            var view = ViewOn(document, table, survey);
            Assert.True(view.InvokeAction("费用编辑.其他费_增加子项"));
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.Nodes[1];
            Assert.True(view.InvokeAction("费用编辑.其他费_增加子项"));

            Assert.Equal(new[] { "F-其他费用-勘察费-" }, survey.FyItems.Select(f => f.Code));
            Assert.Equal("费用其他", survey.FyItems[0].Fylb);
            Assert.Empty(outside.FyItems);
        }

        [Fact]
        public void OtherFeeDelete_HidesAndMarksAFeeOfTheGroup_ButOnlyHidesItsManagementFee()
        {
            Document document = NewDocument();
            FyTable table = NewTable(document.Add().Add(), FyTableType.FyQt);
            FyItem group = Add(table.FyItems, "其他费用", "F-其他费用");
            group.Objname = "其他费用";
            FyItem management = Add(group.FyItems, "管理费", "F-其他费用-管理费");
            FyItem survey = Add(group.FyItems, "勘察费", "F-其他费用-勘察费");
            survey.Pcode = group.Code;
            survey.IsBdOtherFy = true;
            FyItem design = Add(group.FyItems, "设计费", "F-其他费用-设计费");

            var view = ViewOn(document, table, survey);
            Assert.True(view.InvokeAction("费用编辑.其他费_删除"));
            Assert.Equal(new[] { true, false, true }, group.FyItems.Select(f => f.Visible));
            Assert.True(survey.NeedDelete);
            Assert.False(view.OperatingTreeList.Nodes[0].Nodes[1].Visible);
            Assert.Same(group, view.GetCurFyItem());

            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.Nodes[0].Nodes[0];
            Assert.True(view.InvokeAction("费用编辑.其他费_删除"));
            Assert.False(management.Visible);
            Assert.False(management.NeedDelete);

            // A fee of the group that is no other fee of its kind stays as it is.
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.Nodes[0].Nodes[2];
            Assert.True(view.InvokeAction("费用编辑.其他费_删除"));
            Assert.True(design.Visible);
        }

        [Fact]
        public void InsertIntoAllUnits_ReplacesTheFeeOfTheSameName_OrAppendsIt_InEveryOtherUnitsSummary()
        {
            Document document = NewDocument();
            GcCatalog project = document.Add();
            FyTable own = NewTable(project.Add(), FyTableType.FyZjhz);
            FyItem tax = Add(own.FyItems, "税金");
            tax.Jsjg = "3.5";
            FyTable second = NewTable(project.Add(), FyTableType.FyZjhz);
            Add(second.FyItems, "直接费");
            Add(second.FyItems, "税金").Jsjg = "3";
            Add(second.FyItems, "合计");
            FyTable third = NewTable(project.Add(), FyTableType.FyZjhz);
            Add(third.FyItems, "直接费");

            var view = ViewOn(document, own, tax);
            Assert.True(view.InvokeAction("费用编辑.造价汇总_插入到所有分项"));

            Assert.Equal(new[] { "直接费/", "税金/3.5", "合计/" }, second.FyItems.Select(f => f.MC + "/" + f.Jsjg));
            Assert.Equal(new[] { "直接费/", "税金/3.5" }, third.FyItems.Select(f => f.MC + "/" + f.Jsjg));
            Assert.NotSame(tax, third.FyItems[1]);
            Assert.Single(own.FyItems);
            Assert.True(WorkspaceRunnerTests.Run("工程.撤销", (DocumentWorkspace)view.Workspace));
            Assert.Equal(new[] { "直接费/", "税金/3", "合计/" }, second.FyItems.Select(f => f.MC + "/" + f.Jsjg));
            Assert.Equal(new[] { "直接费/" }, third.FyItems.Select(f => f.MC + "/" + f.Jsjg));
        }

        [Fact]
        public void AddDefaultFees_AddsEachNamedFeeTheTableLacks()
        {
            Document document = NewDocument();
            FyTable table = NewTable(document.Add().Add(), FyTableType.FyQt);
            FyItem direct = Add(table.FyItems, "直接费");
            var view = ViewOn(document, table, direct);

            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    InputBoxFrm box = Application.OpenForms.OfType<InputBoxFrm>().FirstOrDefault(f => f.Visible);
                    if (box == null) return;
                    box.Controls.OfType<TextBox>().Single().Text = "安全文明施工费, 直接费,规费";
                    box.Controls.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                };
                timer.Start();
                Assert.True(view.InvokeAction("增加默认费用"));
            }

            Assert.Equal(new[] { "直接费", "安全文明施工费", "规费" }, table.FyItems.Select(f => f.MC));
            Assert.Equal("费用其他", table.FyItems[2].Fylb);
        }
    }
}
