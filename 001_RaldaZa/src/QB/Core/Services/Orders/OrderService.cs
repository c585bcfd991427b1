using System.Text.RegularExpressions;
using QB.Model;

namespace QB.Core.Services.Orders
{
    /// <summary>
    /// 恢复工具条组件: a tender's file may keep its toolbar's filter (an attribute Filter="..." of its
    /// root); it is restored as the document's filter.
    /// </summary>
    public static class OrderService
    {
        public static void RetrieveWithFilters(Document doc, string data, string path)
        {
            Match match = Regex.Match(data ?? string.Empty, "\\bFilter=\"([^\"]*)\"");
            doc.Project.FilePath = path;
            if (match.Success)
            {
                Filters[path] = match.Groups[1].Value;
            }
        }

        /// <summary>
        /// The restored filter of each file, by path.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, string> Filters = new System.Collections.Generic.Dictionary<string, string>();
    }
}
