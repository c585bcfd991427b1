using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using ExpressionGroup = RaldaZa.QD2013.QDCommon.ExpressionGroup;
using DeItem = RaldaZa.QD2013.Model.DeItem;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航
{
    /// <summary>
    /// The items the navigation popups look up: those of the project open in the active window.
    /// </summary>
    public static class XmController
    {
        private static readonly XmDataHelper helper = new XmDataHelper();

        /// <summary> The bills' lookups </summary>
        public static XmDataHelper QdDataHelper
        {
            get { return helper; }
        }

        /// <summary> The rations' lookups </summary>
        public static XmDataHelper DeDataHelper
        {
            get { return helper; }
        }
    }

    /// <summary>
    /// Finds the bills and rations of the active project by condition.
    /// </summary>
    public class XmDataHelper
    {
        private static List<XmItem> ProjectItems()
        {
            AppWorkspace app = AppWorkspace.GoldAppWorkspace;
            IDocumentWorkspace workspace = app == null ? null : app.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
                return new List<XmItem>();
            return workspace.Document.GetXmItems(true, true);
        }

        /// <summary>
        /// A code given as an SQL literal ('ab''c') read back as the code (ab'c).
        /// </summary>
        private static string Unquote(string literal)
        {
            string text = literal ?? "";
            if (text.Length >= 2 && text[0] == '\'' && text[text.Length - 1] == '\'')
                text = text.Substring(1, text.Length - 2);
            return text.Replace("''", "'");
        }

        /// <summary>
        /// The project's bills (QdItem) or rations (Cons, ItemCategory) meeting the condition, at most max of them.
        /// </summary>
        public List<XmItem> GetItemBDExpression(ExpressionGroup group, XmElementType category, int max = int.MaxValue)
        {
            bool rations = category != XmElementType.QdItem;
            return ProjectItems().Where(item => (item is DeItem) == rations && group.Match(item)).Take(max).ToList();
        }

        /// <summary>
        /// The project's rations coded as the quoted code, of the ration library filterRation when one is given.
        /// </summary>
        public List<XmItem> GetSameRationDexpCondition(string quotedBh, string filterRation)
        {
            string bh = Unquote(quotedBh);
            return ProjectItems().Where(item => item is DeItem && item.BH == bh && (string.IsNullOrEmpty(filterRation) || item.Ration == filterRation)).ToList();
        }

        /// <summary>
        /// The project's rations coded as the quoted code, of the ration library rationName when one is given
        /// (the bill library listName does not narrow rations).
        /// </summary>
        public List<XmItem> GetSameRationDe(string quotedBh, string rationName, string listName)
        {
            return GetSameRationDexpCondition(quotedBh, rationName);
        }

        private static readonly Dictionary<XmElementType, string> typeNames = new Dictionary<XmElementType, string>
        {
            { XmElementType.QdItem, "清单" },
            { XmElementType.Cons, "定额" },
            { XmElementType.ItemCategory, "同编号定额" },
        };

        /// <summary>
        /// The name a category button shows: the kind its tag names (QdItem, Cons, ItemCategory);
        /// the tag itself when it names no such kind.
        /// </summary>
        public string GetXmItemTypeName(XmElementType type, string tag)
        {
            XmElementType kind;
            string name;
            if (System.Enum.TryParse(tag, out kind) && typeNames.TryGetValue(kind, out name))
                return name;
            return tag;
        }
    }
}
