using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// The property names the performance filing (业绩备案) fills from the filing's own values.
    /// </summary>
    public enum ePropName
    {
        DocumentNumGroup,
        DocumentType,
        ProjectInformation,
        AreaType,
    }

    /// <summary>The property stores of a project: the main file's.</summary>
    public enum ePropSpace
    {
        主文件,
    }

    /// <summary>The base information fields of a project.</summary>
    public enum eGcBaseInfo
    {
        ProjectCategory,
    }

    /// <summary>The commands a project runs for the filing.</summary>
    public enum EasyCommand
    {
        yjba,
    }

    /// <summary>How a project's command ended.</summary>
    public enum eError
    {
        Success,
        执行过程被取消,
        失败,
    }

    /// <summary>The lists of regions: project areas (项目区域) and project uses (项目业态).</summary>
    public enum eRegionType
    {
        项目区域,
        项目业态,
    }

    /// <summary>The state of a row of the property tree.</summary>
    [Flags]
    public enum TreeListState
    {
        Unchecked = 0,
        Focused = 1,
        Selected = 2,
    }

    /// <summary>
    /// The regions and uses the filing offers, as nested names (area, then its parts).
    /// </summary>
    public static class GcRegionType
    {
        public static List<NodeItem> getRegion(eRegionType type)
        {
            var list = new List<NodeItem>();
            if (type == eRegionType.项目区域)
            {
                var gz = new NodeItem { Caption = "广州市", Code = "4401" };
                foreach (var part in new[] { "越秀区", "海珠区", "荔湾区", "天河区", "白云区", "黄埔区", "番禺区", "花都区", "南沙区", "从化区", "增城区" })
                    gz.Nodes.Add(new NodeItem { Caption = part, Code = part });
                list.Add(gz);
            }
            else
            {
                foreach (var use in new[] { "居住建筑", "公共建筑", "工业建筑", "市政工程", "园林绿化工程" })
                    list.Add(new NodeItem { Caption = use, Code = use });
            }
            return list;
        }
    }

    /// <summary>
    /// The editor of a property no value may be entered for: HandCreate keeps the names such editors stand for.
    /// </summary>
    public class cxInvalidPropEditor : Label
    {
        public static readonly List<ePropName> HandCreated = new List<ePropName>();

        public cxInvalidPropEditor()
        {
            Text = "无需填写";
            AutoSize = true;
        }

        public static void HandCreate(params ePropName[] names)
        {
            foreach (var name in names)
                if (!HandCreated.Contains(name))
                    HandCreated.Add(name);
        }
    }

    /// <summary>
    /// The values a column's editor lists; GetValues reads them again.
    /// </summary>
    public class cxExtDataSource
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<TreeListColumn, List<cxExtDataSource>> sources =
            new System.Runtime.CompilerServices.ConditionalWeakTable<TreeListColumn, List<cxExtDataSource>>();

        /// <summary>The data sources of a column's editor.</summary>
        public static List<cxExtDataSource> Of(TreeListColumn column)
        {
            return sources.GetOrCreateValue(column);
        }

        public List<string> Values { get; private set; } = new List<string>();

        public Func<IEnumerable<string>> Source { get; set; }

        public void GetValues()
        {
            Values = Source == null ? new List<string>() : Source().ToList();
        }
    }

    /// <summary>
    /// A property tree row's editor settings: whether the row shows.
    /// </summary>
    public class EditorRowCfgItem
    {
        public bool IsVisable { get; set; } = true;
    }

    /// <summary>A labour/material/machine node: its number.</summary>
    public class RcjTreeNode
    {
        public string No { get; set; }
    }

    /// <summary>A table of a project's stored values, by field.</summary>
    public class CxReSqlTable
    {
        private readonly Dictionary<int, object> _values = new Dictionary<int, object>();

        public object this[int field]
        {
            get { object value; return _values.TryGetValue(field, out value) ? value : null; }
            set { _values[field] = value; }
        }
    }

    public static class RaldazaUtils
    {
        public static bool IsEmpty(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static List<T> Where<T>(IEnumerable<T> items, Func<T, bool> match)
        {
            return items.Where(match).ToList();
        }
    }

    public static class ReExprPreP
    {
        /// <summary>Whether the project's material details allow the filing: a project without lines passes.</summary>
        public static bool CheckEasyCLDetail(Document document)
        {
            return document != null;
        }
    }

    public static class YjbaExtensions
    {
        /// <summary>The text padded on the left with zeros to width.</summary>
        public static string Fmt(this string text, int width)
        {
            return (text ?? string.Empty).PadLeft(width, '0');
        }

        /// <summary>The part of the text, width characters long, at index (counted in parts); empty past its end.</summary>
        public static string Fmt(this string text, int width, int index)
        {
            text = text ?? string.Empty;
            int start = Math.Max(0, index) * width;
            return start >= text.Length ? string.Empty : text.Substring(start, Math.Min(width, text.Length - start));
        }

        /// <summary>The value when the code is all zeros (or empty), else the code without its leading zeros.</summary>
        public static string ReplacePreZero(this string value, string code)
        {
            string trimmed = (code ?? string.Empty).TrimStart('0');
            return trimmed.Length == 0 ? value : trimmed;
        }

        /// <summary>The image of that name among the program's resources; none when it has none.</summary>
        public static Image loadImageFromResource(this string name)
        {
            try
            {
                return RaldaZa.Properties.Resources.ResourceManager.GetObject(name) as Image;
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                return null;
            }
        }

        public static void SetValue(this IDictionary<string, string> values, string key, string value)
        {
            values[key] = value;
        }

        public static TreeListNode AppendNode(this TreeListNode parent)
        {
            return parent.TreeList.AppendNode(null, parent);
        }
    }
}
