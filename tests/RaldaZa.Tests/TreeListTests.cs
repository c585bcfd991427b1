using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;
using Xunit;

namespace RaldaZa.Tests
{
    public class TreeListTests
    {
        public class Material
        {
            public string Name { get; set; }
            public decimal? Price { get; set; }
            public string Code { get; set; }
        }

        public class Equipment : Material
        {
        }

        private static cxTreeList NewMaterialList(params Material[] materials)
        {
            var treeList = new cxTreeList();
            treeList.AddColumn("名称", "Name", 90, false, true);
            treeList.AddColumn("单价", "Price", 90, false, true);
            treeList.AddColumn("编码", "Code", 90, false);
            treeList.Items = materials.ToList();
            return treeList;
        }

        /// <summary>Edits the focused cell the way a user does: editor opened, value typed, editor closed.</summary>
        private static void EditCell(cxTreeList treeList, TreeListNode node, string fieldName, object value)
        {
            using (var form = new Form { ClientSize = new Size(400, 200) })
            {
                treeList.Dock = DockStyle.Fill;
                form.Controls.Add(treeList);
                form.Show();
                Application.DoEvents();
                treeList.FocusedNode = node;
                treeList.FocusedColumn = treeList.Columns.ColumnByFieldName(fieldName);
                treeList.ShowEditor();
                Assert.True(treeList.IsEditing);
                treeList.EditingValue = value;
                treeList.CloseEditor();
                form.Controls.Remove(treeList);
            }
        }

        [Fact]
        public void Items_BindBusinessObjects_OneNodeEachShowingTheirPropertiesExceptHiddenColumns()
        {
            var cement = new Material { Name = "水泥", Price = 420m, Code = "C01" };
            var sand = new Material { Name = "砂", Price = 80m, Code = "C02" };
            var treeList = new cxTreeList();
            treeList.HiddenColumns.Add("Code");
            treeList.AddColumn("名称", "Name", 90, false, true);
            treeList.AddColumn("编码", "Code", 90, false);
            treeList.Items = new List<Material> { cement, sand };

            Assert.Equal(2, treeList.Nodes.Count);
            Assert.Same(sand, treeList.Nodes[1].Tag);
            Assert.Equal("水泥", treeList.GetDisplayText(treeList.Nodes[0], treeList.Columns.ColumnByFieldName("Name")));
            Assert.False(treeList.Columns.ColumnByFieldName("Code").Visible);
            Assert.Same(treeList.Nodes[1], treeList.FindNodeByElementID(sand));
        }

        [Fact]
        public void GetNodeValue_Handler_DecidesTheShownValueFromTheBoundValue()
        {
            var treeList = NewMaterialList(new Material { Name = "水泥", Price = 420m });
            treeList.GetNodeValue += (sender, e) =>
            {
                if (e.FieldName == "Price")
                    e.Value = (decimal)e.Value * 2;
            };

            Assert.Equal("840", treeList.GetDisplayText(treeList.Nodes[0], treeList.Columns.ColumnByFieldName("Price")));
        }

        [Fact]
        public void UserEdit_WithoutSetNodeValueHandler_WritesTheConvertedValueToTheBusinessObject()
        {
            var cement = new Material { Name = "水泥", Price = 420m };
            var treeList = NewMaterialList(cement);

            EditCell(treeList, treeList.Nodes[0], "Price", "455.5");

            Assert.Equal(455.5m, cement.Price);
        }

        [Fact]
        public void UserEdit_WithSetNodeValueHandler_LeavesTheWriteToTheHandler()
        {
            var cement = new Material { Name = "水泥", Price = 420m };
            var treeList = NewMaterialList(cement);
            SetNodeValueEventArgs seen = null;
            treeList.DoSetNodeValue = (sender, e) => seen = e;

            EditCell(treeList, treeList.Nodes[0], "Name", "白水泥");

            Assert.Equal("水泥", cement.Name);
            Assert.Equal("白水泥", seen.Value);
            Assert.Same(cement, seen.DataItem);
            Assert.Equal("Name", seen.FieldName);
        }

        [Fact]
        public void SetCheck_ChecksTheBusinessObjectsNode_AndSelectedBusObjsKeepOnlyTheAskedType()
        {
            var cement = new Material { Name = "水泥" };
            var crane = new Equipment { Name = "吊车" };
            var treeList = NewMaterialList(cement, crane);

            treeList.SetCheck(crane, true);
            treeList.SetCheck(new Material(), true);
            Assert.Equal(new[] { treeList.Nodes[1] }, treeList.CheckedNodes);

            treeList.FocusedNode = treeList.Nodes[0];
            Assert.Equal(new Material[] { cement }, treeList.GetSelectedBusObjs<Material>());
            treeList.Selection.Set(treeList.Nodes.ToArray());
            Assert.Equal(new Equipment[] { crane }, treeList.GetSelectedBusObjs<Equipment>());

            treeList.ClearAll();
            Assert.Null(treeList.Items);
            Assert.Empty(treeList.AllNodes());
        }

        [Fact]
        public void CheckedListItems_AreTheCheckedBusinessObjectsInAListOfTheBoundItemsType()
        {
            var cement = new Material { Name = "水泥" };
            var sand = new Material { Name = "砂" };
            var treeList = NewMaterialList(cement, sand);

            treeList.SetNodeChecked(treeList.Nodes[1], true);
            Assert.Equal(new List<Material> { sand }, treeList.CheckedListItems as List<Material>);

            treeList.SetNodeIndeterminate(treeList.Nodes[0], true);
            treeList.SetNodeIndeterminate(treeList.Nodes[1], false);
            Assert.Equal(CheckState.Indeterminate, treeList.Nodes[0].CheckState);
            Assert.True(treeList.Nodes[1].Checked);

            treeList.ClearAllCheck();
            Assert.Empty(treeList.CheckedListItems);
        }

        [Fact]
        public void CxSkinTreeListPlus_LongList_ShowsItsVerticalBarFollowingTheTopRow()
        {
            using (var form = new Form { ClientSize = new Size(300, 200) })
            {
                var treeList = new CalmeVik.CxSkinTreeListPlus { Dock = DockStyle.Fill };
                treeList.AddColumn("名称", "Name", 90, false);
                treeList.Items = Enumerable.Range(0, 100).Select(i => new Material { Name = "M" + i }).ToList();
                form.Controls.Add(treeList);
                form.Show();
                Application.DoEvents();

                treeList.RefreshCxScrollBars();
                treeList.TopVisibleNodeIndex = 10;

                CalmeVik.CxScrollBar vertical = treeList.Controls.OfType<CalmeVik.CxScrollBar>().Single(bar => bar.Orientation == Orientation.Vertical);
                CalmeVik.CxScrollBar horizontal = treeList.Controls.OfType<CalmeVik.CxScrollBar>().Single(bar => bar.Orientation == Orientation.Horizontal);
                Assert.True(vertical.Visible);
                Assert.Equal(10, vertical.Value);
                Assert.False(horizontal.Visible);
                Assert.Equal(treeList.ClientSize.Width - CalmeVik.CxScrollBar.ThicknessConst, vertical.Left);
            }
        }

        [Fact]
        public void HierarchyCheckState_ChecksTheNode_ParentsBecomeIndeterminateUntilAllChildrenAreChecked()
        {
            var treeList = new cxTreeList();
            treeList.AddColumn("名称", "Name", 90, false);
            TreeListNode root = treeList.AddNode(new Material(), null);
            TreeListNode catalog = treeList.AddNode(new Material(), root);
            TreeListNode first = treeList.AddNode(new Material(), catalog);
            TreeListNode second = treeList.AddNode(new Material(), catalog);
            treeList.AddNode(new Material(), root);

            first.HierarchyCheckState();
            Assert.Equal(CheckState.Indeterminate, catalog.CheckState);
            Assert.Equal(CheckState.Indeterminate, root.CheckState);

            second.HierarchyCheckState();
            Assert.Equal(CheckState.Checked, catalog.CheckState);
            Assert.Equal(CheckState.Indeterminate, root.CheckState);
        }

        [Fact]
        public void GetBool_ReadsFlagsStoredAsTextNumbersOrNothing()
        {
            var node = new cxTreeList().AppendNode(null, null);
            node.SetNodeValue("IS_ROOT", "True");
            node.SetNodeValue("CHOSE", 1);
            node.SetNodeValue("SFYTZ", "0");
            node.SetNodeValue("KB", System.DBNull.Value);

            Assert.True(node.GetBool("IS_ROOT"));
            Assert.True(node.GetBool("CHOSE"));
            Assert.False(node.GetBool("SFYTZ"));
            Assert.False(node.GetBool("KB"));
            Assert.False(node.GetBool("MISSING"));
        }

        [Fact]
        public void ClearNodeTags2_ClearsTheSecondTagAlongTheFirstChildChain()
        {
            var treeList = new cxTreeList();
            treeList.AddColumn("名称", "Name", 90, false);
            TreeListNode root = treeList.AddNode(new Material(), null);
            TreeListNode child = treeList.AddNode(new Material(), root);
            TreeListNode grandchild = treeList.AddNode(new Material(), child);
            foreach (TreeListNode node in new[] { root, child, grandchild })
                node.Tag2 = "memento";

            treeList.ClearNodeTags2();

            Assert.All(new[] { root, child, grandchild }, node => Assert.Null(node.Tag2));
            Assert.Same(root, treeList.FocusedNode);
        }

        [Fact]
        public void RootNodesCount_CountsRootsUpToTheFocusedOne_AndNoneForAFocusedChild()
        {
            var treeList = new cxTreeListPlus();
            treeList.AddColumn("名称", "Name", 90, false);
            var roots = Enumerable.Range(0, 5).Select(i => treeList.AddNode(new Material { Name = "R" + i }, null)).ToList();
            TreeListNode child = treeList.AddNode(new Material { Name = "C" }, roots[2]);

            treeList.FocusedNode = roots[2];
            Assert.Equal(3, treeList.RootNodesCount);
            treeList.FocusedNode = child;
            Assert.Equal(0, treeList.RootNodesCount);
            Assert.False(treeList.HasRootNodes);
        }

        [Fact]
        public void CurrentTempleteRow_IsTheNodeWhoseValueTheHandlerIsAskedFor()
        {
            var treeList = new cxTreeList();
            treeList.AddColumn("名称", "Name", 90, false);
            treeList.AddColumn("编码", "Code", 90, true);
            treeList.SetDataSource(new List<Material> { new Material { Name = "水泥", Code = "C01" }, new Material { Name = "砂", Code = "C02" } });
            treeList.GetNodeValue += (sender, e) =>
            {
                if (e.FieldName == "Name")
                    e.Value = treeList.CurrentTempleteRow["Code"] + " " + e.Value;
            };

            Assert.Equal("C02 砂", treeList.GetDisplayText(treeList.Nodes[1], treeList.Columns.ColumnByFieldName("Name")));
        }

        [Fact]
        public void SetNodeValueHandler_SetValue_PutsItsOwnValueInTheEditedCell()
        {
            var treeList = NewMaterialList(new Material { Name = "水泥", Code = "C01" });
            treeList.DoSetNodeValue = (sender, e) =>
            {
                if (e.Key == "Name")
                    e.SetValue("水泥(" + e.Value + ")");
            };

            EditCell(treeList, treeList.Nodes[0], "Name", "白水泥");

            Assert.Equal("水泥(白水泥)", treeList.GetDisplayText(treeList.Nodes[0], treeList.Columns.ColumnByFieldName("Name")));
        }
    }
}
