using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// Element names of the overview (工程概况) settings.
    /// </summary>
    public static class XmlConst
    {
        public const string SpecialtyItemEle = "SpecialtyItem";
        public const string SSZYId = "SSZYId";
        public const string GCGKMessage = "GCGKMessage";
    }

    /// <summary>
    /// 工程概况报告：the report's constant tags.
    /// </summary>
    public static class GkbgHelper
    {
        /// <summary>
        /// Puts the report's attached files beside it in its folder (the tags of the forms are
        /// the values they were filled with).
        /// </summary>
        public static void ReplaceConstTag(Template template)
        {
            if (template == null || template.AttachFiles == null || !Directory.Exists(template.FilePath))
                return;
            foreach (string file in template.AttachFiles)
            {
                if (File.Exists(file))
                    File.Copy(file, Path.Combine(template.FilePath, Path.GetFileName(file)), true);
            }
        }
    }

    public static class ProjectContextHelper
    {
        /// <summary>
        /// Copies the named template file from the program's template folder to the target
        /// folder when it is there and not yet in the target.
        /// </summary>
        public static void UnzipTemplateFilesIfNeeded(string templateDir, string targetDir, string file)
        {
            string source = Path.Combine(templateDir, Path.GetFileName(file));
            string target = Path.Combine(targetDir, Path.GetFileName(file));
            if (File.Exists(source) && !File.Exists(target))
                File.Copy(source, target);
        }
    }

    public static class CommandHelper
    {
        /// <summary>
        /// Calculates the document (its fee table) so its units carry their totals.
        /// </summary>
        public static void CalcDocument(Document doc)
        {
            if (doc != null && doc.CalcEngine != null)
                doc.CalcEngine.ExeActionBySafeCalc(() => doc.GetFyjs());
        }
    }

    /// <summary>
    /// The tree helpers of the filing views.
    /// </summary>
    public static class YjbaTreeExtensions
    {
        /// <summary>
        /// One node per item under root, with the item's text and the tag made for it.
        /// </summary>
        public static void SetTreeViewNodeTag<T>(this TreeView tv, System.Collections.Generic.List<T> items, TreeNode root, System.Func<T, object> tag)
        {
            foreach (T item in items)
                root.Nodes.Add(new TreeNode(item == null ? string.Empty : item.ToString()) { Tag = tag(item) });
        }

        /// <summary>
        /// Lists the items in the tree list, one node each, showing the property named field in
        /// its column and tagged with the item.
        /// </summary>
        public static void SetTreeListNodeText<T>(this cxTreeList treeList, System.Collections.Generic.IEnumerable<T> items, cxTreeList tl, string field)
        {
            tl.BeginUnboundLoad();
            tl.ClearNodes();
            var prop = typeof(T).GetProperty(field);
            var column = tl.Columns[field];
            foreach (T item in items)
            {
                var node = tl.AppendNode(new object[tl.Columns.Count], null);
                node.Tag = item;
                if (column != null && prop != null)
                    node.SetValue(column, prop.GetValue(item, null));
            }
            tl.EndUnboundLoad();
        }

        /// <summary>
        /// A node for the element (its name attribute) and its children; the values are read
        /// from source.
        /// </summary>
        public static TreeNode GetElementTreeNode(this XElement element, object source)
        {
            XAttribute name = element.Attribute("name");
            TreeNode node = new TreeNode(name != null ? name.Value : element.Name.LocalName) { Tag = element };
            foreach (XElement child in element.Elements())
                node.Nodes.Add(child.GetElementTreeNode(source));
            return node;
        }

        /// <summary>
        /// Copies the named file of this folder into the target folder (overwriting).
        /// </summary>
        public static void CopyTo(this DirectoryInfo dir, string targetDir, string fileName)
        {
            Directory.CreateDirectory(targetDir);
            File.Copy(Path.Combine(dir.FullName, fileName), Path.Combine(targetDir, fileName), true);
        }
    }
}
