using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.Helper
{
    /// <summary>
    /// 综合单价组成 templates: a template's fee rows (FyItem elements with BL 费用代号, MC 名称, Expr 计算式) shown in a
    /// tree and written into the project.
    /// </summary>
    public static class UdfHelper
    {
        /// <summary>
        /// Puts a node for each fee row of the template under parent (the tree's top level when null); each cell takes
        /// the row's attribute named like its column ("Element": the row itself), the node's Tag is the row. clear
        /// empties the tree first. The tree's MyDataSource becomes the template.
        /// </summary>
        public static void CreateFillNodes(cxTreeList treeList, TreeListNode parent, XElement template, IDocumentWorkspace workspace, bool clear)
        {
            treeList.BeginUnboundLoad();
            if (clear)
                treeList.Nodes.Clear();
            treeList.MyDataSource = template;
            if (template != null)
                AppendRows(treeList, parent, template);
            treeList.EndUnboundLoad();
        }

        private static void AppendRows(cxTreeList treeList, TreeListNode parent, XElement owner)
        {
            foreach (XElement row in owner.Elements("FyItem"))
            {
                object[] values = treeList.Columns.Cast<DevExpress.XtraTreeList.Columns.TreeListColumn>()
                    .OrderBy(c => c.AbsoluteIndex)
                    .Select(c => c.FieldName == "Element" ? (object)row : (string)row.Attribute(c.FieldName))
                    .ToArray();
                TreeListNode node = treeList.AppendNode(values, parent);
                node.Tag = row;
                AppendRows(treeList, node, row);
            }
        }

        /// <summary>
        /// Writes the template's fee rows (dataSource: the template) into the 综合单价 tables of the workspace's project,
        /// which root (the bill's node, qdgl/bz) stands for: a row whose 费用代号 a table has gives that fee its
        /// 计算式, another row is added to the table (FyTable.Merge).
        /// </summary>
        public static void ExportXszjCostFile(XElement root, object dataSource, IDocumentWorkspace workspace)
        {
            var template = dataSource as XElement;
            if (template == null || workspace == null || workspace.Document == null || workspace.Document.FyTables == null)
                return;
            var source = new FyTable();
            foreach (XElement row in template.Elements("FyItem"))
            {
                FyItem item = source.FyItems.Insert();
                item.BL = (string)row.Attribute("BL");
                item.MC = (string)row.Attribute("MC");
                item.Expr = (string)row.Attribute("Expr");
            }
            foreach (FyTable table in workspace.Document.FyTables.Where(t => t.IsZhdjTable()).ToList())
                table.Merge(source);
        }
    }
}
