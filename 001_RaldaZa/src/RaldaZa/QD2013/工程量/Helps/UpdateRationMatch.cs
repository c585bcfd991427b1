using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Helps
{
    /// <summary>
    /// 列名常量: the field of the ration-update window's 选择 column.
    /// </summary>
    public static class CataConstant
    {
        public const string TC_CATAXZ_NAME = "XZ";
    }

    /// <summary>
    /// 默认的匹配/显示字段 of the ration-update window.
    /// </summary>
    public static class BuildDataManager
    {
        public static string GetDefaultMatchExcelFields()
        {
            return "编码,名称,单位";
        }

        public static string GetDefaultExcelShowingFields()
        {
            return "编码,名称,单位,工程量";
        }
    }

    /// <summary>
    /// 工程项设置: one named setting of the project items.
    /// </summary>
    public class ProjectItemConfig
    {
        public string ConfigName { get; set; }
        public string ConfigValue { get; set; }
    }

    /// <summary>
    /// The project items' settings by name (IdeNotUpdateName: "1" keeps a ration's name when it is updated).
    /// </summary>
    public static class ProjectItemConfigHelper
    {
        public static readonly Dictionary<string, ProjectItemConfig> Configs = new Dictionary<string, ProjectItemConfig>();

        public static ProjectItemConfig GetProjectItemConfig(string name)
        {
            ProjectItemConfig item;
            return Configs.TryGetValue(name, out item) ? item : null;
        }
    }

    /// <summary>
    /// 目录树: fills a tree view with a project's catalogs (each node's Tag is its catalog, the project's is the root).
    /// </summary>
    public static class CataNodeManager
    {
        public static TreeNode InitCataTreeNode(TreeView tv, Document document, GcCatalog catalog, ElementType defaultSelValueElementType = ElementType.Xm, bool isSameCata = true)
        {
            tv.Nodes.Clear();
            if (document == null) return null;
            TreeNode root = NewNode(document);
            tv.Nodes.Add(root);
            tv.ExpandAll();
            TreeNode sel = catalog == null ? null : Find(root, catalog);
            tv.SelectedNode = sel ?? root;
            return root;
        }

        static TreeNode NewNode(GcCatalog catalog)
        {
            var node = new TreeNode(catalog.Name) { Tag = catalog };
            foreach (GcCatalog child in catalog.Catalogs)
                node.Nodes.Add(NewNode(child));
            return node;
        }

        static TreeNode Find(TreeNode node, GcCatalog catalog)
        {
            if (node.Tag == catalog) return node;
            return node.Nodes.Cast<TreeNode>().Select(n => Find(n, catalog)).FirstOrDefault(n => n != null);
        }
    }

    /// <summary>
    /// 匹配: finds the item a spreadsheet row stands for among a catalog's items.
    /// </summary>
    public static class MatchManager
    {
        /// <summary>
        /// The item of the row's 编码 and 名称. msg1 names what differs ("编码" or "名称"), msg2 tells how it matched.
        /// </summary>
        public static XmItem IsTheSameDataBefore(CDataRow excel, List<XmItem> bills, out string msg1, out string msg2, bool isChecked = true)
        {
            string bh = excel.GetValue("编码") ?? "";
            string mc = excel.GetValue("名称") ?? "";
            msg1 = "";
            msg2 = "对象匹配:编码+名称";
            XmItem same = bills.FirstOrDefault(x => x.BH == bh && x.MC == mc);
            if (same != null) return same;
            msg1 = bills.Any(x => x.MC == mc) ? "编码" : "名称";
            return null;
        }
    }

    /// <summary>
    /// 清单匹配: matches a spreadsheet row to items on the chosen fields (编码, 名称, 单位).
    /// </summary>
    public class XmItemMatch2
    {
        readonly List<string> _fields;
        readonly bool _keepName;

        public XmItemMatch2(List<string> fields, bool keepName)
        {
            _fields = fields;
            _keepName = keepName;
        }

        public List<XmItem> Match3(List<XmItem> items, CDataRow row, out List<int> rowSfs, out string msg)
        {
            rowSfs = new List<int>();
            var fields = _fields.Where(f => f == "编码" || (f == "名称" && !_keepName) || f == "单位").ToList();
            msg = "对象匹配:" + string.Join("+", fields);
            return items.Where(x => fields.All(f => (row.GetValue(f) ?? "") == ValueOf(x, f))).ToList();
        }

        static string ValueOf(XmItem item, string field)
        {
            return (field == "编码" ? item.BH : field == "名称" ? item.MC : item.DW) ?? "";
        }
    }

    /// <summary>
    /// 项目匹配: the same match for the rows of project items.
    /// </summary>
    public class XmItemXmMatch2 : XmItemMatch2
    {
        public XmItemXmMatch2(List<string> fields, bool keepName) : base(fields, keepName)
        {
        }
    }
}
