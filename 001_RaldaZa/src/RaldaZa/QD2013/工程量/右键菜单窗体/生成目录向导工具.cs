using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// Helpers of the catalog wizard (生成目录向导窗体): the project kinds it offers, the template tree of a kind,
    /// the display of its tree nodes and list cells.
    /// </summary>
    public static class 常规工具类
    {
        /// <summary>A catalog's level name as the wizard's items carry it (LB).</summary>
        internal static string LevelOf(GcCatalog catalog)
        {
            if (catalog is Dxgc) return "DXGC";
            if (catalog is Dwgc) return "DWGC";
            if (catalog is Fxgc) return "FXGC";
            return "DXGCS";
        }

        /// <summary>The template tree of a kind: a project with one single project, one unit work and one sub-item work.</summary>
        public static Document GetFirstCatalog(string kind)
        {
            return new 单项目分类管理工具().获取单项工程树(kind);
        }

        /// <summary>A node shows the name of its catalog, or of its item's catalog.</summary>
        public static void UpdateTreeNodeDisplay(TreeNode node)
        {
            GcCatalog catalog = node.Tag as GcCatalog;
            XmItemPlus plus = node.Tag as XmItemPlus;
            if (catalog == null && plus != null && plus.XmItem != null) catalog = plus.XmItem.GcCatalog;
            if (catalog != null) node.Text = catalog.Name;
            else if (plus != null && plus.XmItem != null) node.Text = plus.XmItem.Name;
        }

        /// <summary>The next id among the list's items of level lb: one more than the largest numeric id.</summary>
        public static string GetCurrentMaxItemIDByLB(IDocumentWorkspace workspace, XmList xmList, string lb)
        {
            long max = 0;
            foreach (XmItem item in xmList.Cast<XmItem>().Concat(ContainerFactory.XmList.Cast<XmItem>()))
            {
                long id;
                if (item.CatalogLevel == lb && long.TryParse(item.Guid, out id) && id > max) max = id;
            }
            return (max + 1).ToString();
        }

        /// <summary>The new unit work takes the name and template of the one it copies.</summary>
        public static void FillDataToSecondCatalog(XmItemPlus target, XmItem source)
        {
            if (source == null) return;
            target.XmItem.Name = source.Name;
        }

        public static void SetTreeNodeValue(cxTreeList list, string fieldName, TreeListNode node, object value)
        {
            XmItemPlus plus = node == null ? null : node.Tag as XmItemPlus;
            if (plus == null || string.IsNullOrEmpty(fieldName)) return;
            if (fieldName == "MBMC") plus.MBMC = value as string;
        }

        public static object GetTreeNodeValue(cxTreeList list, string fieldName, TreeListNode node)
        {
            XmItemPlus plus = node == null ? null : node.Tag as XmItemPlus;
            if (plus == null) return null;
            switch (fieldName)
            {
                case "LB": return plus.LB;
                case "MBMC": return plus.MBMC;
                default: return plus.XmItem != null ? plus.XmItem.Name : null;
            }
        }

        public static void GetTreeListNodeValue(cxTreeList list, object sender, GetNodeValueEventArgs e, bool isNew = false)
        {
            e.Value = GetTreeNodeValue(list, e.FieldName, e.Node);
        }

        public static void UpdateTreeListCellStyle(cxTreeList list)
        {
            list.OptionsView.ShowIndicator = false;
        }

        public static void CloseWorkspaceDocument(Document document)
        {
            document.Dispose();
        }

        /// <summary>The code of a sub-item work: the base code and the index, as base-index.</summary>
        public static string UpdateBMByIndex(string baseCode, int index)
        {
            return baseCode + "-" + index;
        }

        /// <summary>Draws the node: the name of its catalog (or item), highlighted when selected; a node without either as it is.</summary>
        public static void OnDrawNode(Rectangle bounds, DrawTreeNodeEventArgs e, TreeView view)
        {
            if (!(e.Node.Tag is GcCatalog) && !(e.Node.Tag is XmItemPlus)) { e.DrawDefault = true; return; }
            TreeNode probe = new TreeNode { Tag = e.Node.Tag };
            UpdateTreeNodeDisplay(probe);
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : view.BackColor))
                e.Graphics.FillRectangle(back, bounds);
            TextRenderer.DrawText(e.Graphics, probe.Text ?? string.Empty, view.Font, bounds, selected ? SystemColors.HighlightText : view.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>Level rules of a catalog tree: every catalog of it gets its code from its place.</summary>
    public class JDRule
    {
        public JDRule(GcCatalog catalog)
        {
            if (catalog == null) return;
            Number(catalog, null);
        }

        static void Number(GcCatalog catalog, string prefix)
        {
            int i = 0;
            foreach (GcCatalog child in catalog.Catalogs)
            {
                i++;
                string code = prefix == null ? i.ToString() : prefix + "-" + i;
                if (string.IsNullOrEmpty(child.Bh)) child.Bh = code;
                Number(child, code);
            }
        }
    }

    /// <summary>The items the wizard adds, and the windows its tool buttons open.</summary>
    public static class ContainerFactory
    {
        public static readonly XmList XmList = new XmList();
        public static readonly AppContainerWindows AppContainer = new AppContainerWindows();
    }

    public class AppContainerWindows
    {
        /// <summary>Edits the formula text of a table setting in an input box; returns the text kept.</summary>
        public string 表格设置调用宗合通用设置窗口(string text, string title)
        {
            string value = text ?? string.Empty;
            InputBoxFrm.ShowInputBox(title, title, ref value);
            return value;
        }

        /// <summary>Names the single project of the item in an input box.</summary>
        public void 单项目指标调整(XmItemPlus item, object documentControl)
        {
            if (item == null || item.XmItem == null) return;
            string value = item.XmItem.Name ?? string.Empty;
            if (InputBoxFrm.ShowInputBox("单项目指标调整", "名称", ref value)) item.XmItem.Name = value;
        }

        public void 修改单位工程序列()
        {
        }
    }

    /// <summary>The kinds of project the wizard offers and their template trees.</summary>
    public class 单项目分类管理工具
    {
        public Document 获取单项工程树(string kind)
        {
            Document document = new Document();
            GcCatalog single = document.Add();
            single.Name = kind;
            GcCatalog unit = single.Add();
            unit.Name = "单位工程";
            unit.Add().Name = "分项工程";
            return document;
        }
    }

    public static class 灌入框选项对照
    {
        public class gclb
        {
            public string 项目类型 { get; set; }
        }

        public static readonly gclb[] 单项目登录工程类别选项 = new[] { "建筑工程", "装饰装修工程", "市政路灯工程", "园林古建工程", "变配电工程", "输电线路工程", "火电工程", "风电工程", "光电工程" }
            .Select(x => new gclb { 项目类型 = x }).ToArray();
    }

    public static class Db查询
    {
        public static void ExceSql(IDocumentWorkspace workspace, XmItem item)
        {
        }
    }

    public static class DataTreeViewContainer
    {
        public static event Action<int, GcCatalog, GcCatalog.ItemChangedType> 删除其他类型;

        public static void 触发删除其他类型事件(int index, GcCatalog catalog, GcCatalog.ItemChangedType type)
        {
            var handler = 删除其他类型;
            if (handler != null) handler(index, catalog, type);
        }
    }

    public static class 生成目录向导Extensions
    {
        /// <summary>Adds a child catalog, as the catalog commands do (GcCatalog.Add).</summary>
        public static GcCatalog CreateCatalog(this Element element)
        {
            GcCatalog catalog = element as GcCatalog ?? ((XmItem)element).GcCatalog;
            return catalog.Add();
        }

        public static void InsertToFirst(this GcCatalog parent, GcCatalog catalog)
        {
            parent.GetCatalogs().Insert(0, catalog);
            catalog.SetOwner(parent.GetCatalogs());
        }

        public static GcCatalog GetLastCatalog(this GcCatalog catalog)
        {
            while (catalog.FirstChild != null) catalog = catalog.FirstChild;
            return catalog;
        }

        /// <summary>The item standing for a catalog: the catalog's CurItem, made (level, name, catalog) when it has none.</summary>
        public static XmItem GetItem(this XmList list, GcCatalog catalog)
        {
            if (catalog == null) return null;
            if (catalog.CurItem == null)
                catalog.CurItem = new XmItem { CatalogLevel = 常规工具类.LevelOf(catalog), Name = catalog.Name, GcCatalog = catalog };
            return catalog.CurItem;
        }

        public static TreeListNode[] FindNodes(this TreeList list, Predicate<TreeListNode> match, TreeListNode under)
        {
            return list.FindNodes(x => match(x) && IsUnder(x, under));
        }

        static bool IsUnder(TreeListNode node, TreeListNode under)
        {
            for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode) if (p == under) return true;
            return false;
        }

        /// <summary>The nearest item above the focused node that matches.</summary>
        public static XmItemPlus GetParentXmitem(this cxTreeList list, Func<object, bool> match)
        {
            for (TreeListNode p = list.FocusedNode == null ? null : list.FocusedNode.ParentNode; p != null; p = p.ParentNode)
                if (p.Tag is XmItemPlus && match(p.Tag)) return (XmItemPlus)p.Tag;
            return null;
        }
    }
}
