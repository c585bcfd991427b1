using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using Xunit;
using 费用编辑.Actions;
using 费用编辑.Forms;

namespace RaldaZa.Tests
{
    public class CommandsTests_h8
    {
        /// <summary>
        /// A fee view over the catalog's 造价汇总 table (made as the program makes it) with an empty
        /// item list and a tree list showing no nodes yet.
        /// </summary>
        internal static BaseFeeFormExpansion NewZjhzView()
        {
            var table = new FyTableList().FindOrCreateTable(FyTableType.FyZjhz);
            table.FyItems = new FyList(table);
            var tree = new cxTreeList();
            tree.AddColumn("项目编号", "XMBH", 80, false);
            return new BaseFeeFormExpansion { FyTable = table, OperatingTreeList = tree };
        }

        /// <summary>
        /// The command found by its name as the program finds it, to run on the given fee view.
        /// </summary>
        internal static IHistoryMemento Run(string command, BaseFeeFormExpansion view)
        {
            AppStart.Init(null);
            var action = (FeeViewAction<IBaseFeeFormExpansion>)new WorkspaceActionFactory().NewAction(command, 0);
            Assert.NotNull(action);
            action.View = view;
            return action.PerformAction(Global.AppWorkspace.GetActiveDocumentWorkspace());
        }

        [Fact]
        public void ZjhzAdd_WithItemsButNoFocusedNode_AppendsATopLevelItemAfterThem()
        {
            var view = NewZjhzView();
            FyItem first = view.FyTable.FyItems.Insert();
            view.FyTable.FyItems.Insert(first);

            Run("造价汇总_增加", view);

            Assert.Equal(2, view.FyTable.FyItems.Count);
            Assert.Same(first, view.FyTable.FyItems[0]);
            FyItem added = view.FyTable.FyItems[1];
            Assert.Equal("0", added.FindInAttExtention("CJLX"));
            Assert.Equal(3, added.SortId);
            Assert.Single(first.FyItems);

            // On an empty table it adds one ordinary item, numbered after the new count (one item, so 2).
            var empty = NewZjhzView();
            Assert.Null(Run("造价汇总_增加", empty));
            FyItem item = Assert.Single(empty.FyTable.FyItems);
            Assert.Equal("0", item.FindInAttExtention("CJLX"));
            Assert.Equal(2, item.SortId);
            Assert.Same(empty.FyTable, item.Parent);
        }

        [Fact]
        public void FeeAdd_OnAnEmptyTable_AddsOneItemWithoutCjlxOrNumber()
        {
            var view = NewZjhzView();

            Assert.Null(Run("费用编辑.增加", view));

            FyItem item = Assert.Single(view.FyTable.FyItems);
            Assert.Equal("", item.FindInAttExtention("CJLX"));
            Assert.Equal(0, item.SortId);
        }

        [Fact]
        public void ZjhzInsert_OnANestedNode_InsertsASiblingJustBeforeIt()
        {
            var view = NewZjhzView();
            FyItem parent = view.FyTable.FyItems.Insert();
            FyItem first = view.FyTable.FyItems.Insert(parent);
            FyItem second = view.FyTable.FyItems.Insert(parent);
            var parentNode = view.OperatingTreeList.AddNode(parent, null);
            view.OperatingTreeList.AddNode(first, parentNode);
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.AddNode(second, parentNode);

            Run("费用编辑.造价汇总_插入", view);

            Assert.Single(view.FyTable.FyItems);
            Assert.Equal(3, parent.FyItems.Count);
            FyItem inserted = parent.FyItems[1];
            Assert.Same(first, parent.FyItems[0]);
            Assert.Same(second, parent.FyItems[2]);
            Assert.Equal("0", inserted.FindInAttExtention("CJLX"));
            Assert.Same(parent, inserted.Parent);
            Assert.Equal(0, inserted.SortId);
        }

        [Fact]
        public void ZjhzAddChild_OnAnOrdinaryNode_AppendsAChildUnderIt()
        {
            var view = NewZjhzView();
            FyItem item = view.FyTable.FyItems.Insert();
            view.FyTable.FyItems.Insert(item);
            view.OperatingTreeList.FocusedNode = view.OperatingTreeList.AddNode(item, null);

            Run("费用编辑.造价汇总_增加子项", view);

            Assert.Single(view.FyTable.FyItems);
            Assert.Equal(2, item.FyItems.Count);
            Assert.Equal("0", item.FyItems[1].FindInAttExtention("CJLX"));
            Assert.Same(item, item.FyItems[1].Parent);
        }

        [Fact]
        public void FeeItemCodes_KeptAsExtensionValues_ReadBackAndFindTheItemByBlPastAnItemWithout()
        {
            var table = new FyTableList().FindOrCreateTable(FyTableType.FyZjhz);
            table.FyItems = new FyList(table);
            FyItem unset = table.FyItems.Insert();
            FyItem item = table.FyItems.Insert();
            table.FyItems.Insert().BL = "ZJF";
            item.BL = "ZJCSHJ";
            item.BH = "1.2";
            item.SetPropValue("CJLX", "2");

            Assert.Equal("1.2", item.BH);
            Assert.Equal("2", item.FindInAttExtention("CJLX"));
            Assert.Equal("", item.FindInAttExtention("MISSING"));
            // An item without a BL is passed over (its unset text fields read as "").
            Assert.Same(item, table.FyItems.FindByBl("ZJCSHJ"));
            Assert.Equal("", unset.BL);
            Assert.Equal("", unset.DW);
        }
    }
}
