/*
 * Supplies the fixed mapping from the level names in an Excel sheet to project catalog types, and
 * turns a catalog hierarchy into WinForms tree nodes that carry each catalog in their Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Excel导入
{
    /// <summary>
    /// 一行 Excel 层级配置：表中的层级名（TypeName）对应计价文档树中的分类项类型（CatalogType）
    /// </summary>
    public class XmTreeParsConfig
    {
        public string TypeName { get; set; }

        public Type CatalogType { get; set; }
    }

    /// <summary>
    /// Excel 导入时表中层级名与工程分类项类型的对应：单项工程、单位工程、分项工程三级
    /// </summary>
    public static class XmTreeParsConfigs
    {
        /// <summary>
        /// A new list is built on every call, so callers may change it freely. Both 分项工程 and 分部工程
        /// map to Fxgc.
        /// </summary>
        public static List<XmTreeParsConfig> CreateConfigsFromExcelFile()
        {
            return new List<XmTreeParsConfig>
            {
                new XmTreeParsConfig { TypeName = "单项工程", CatalogType = typeof(Dxgc) },
                new XmTreeParsConfig { TypeName = "单位工程", CatalogType = typeof(Dwgc) },
                new XmTreeParsConfig { TypeName = "分项工程", CatalogType = typeof(Fxgc) },
                new XmTreeParsConfig { TypeName = "分部工程", CatalogType = typeof(Fxgc) }
            };
        }

        /// <summary>
        /// 分类项的树节点（文本为名称，Tag 为分类项），子分类项在其下
        /// </summary>
        public static TreeNode[] ToTreeNodes(this IEnumerable<GcCatalog> catalogs)
        {
            // Recursion follows the catalog nesting, one level per call. ToArray forces each level
            // right away.
            return catalogs.Select(c =>
            {
                var node = new TreeNode(c.Name) { Tag = c };
                // Every entry of Catalogs must be a GcCatalog, or Cast throws when the array is
                // built.
                node.Nodes.AddRange(c.Catalogs.Cast<GcCatalog>().ToTreeNodes());
                return node;
            }).ToArray();
        }
    }
}
