using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The names under which a material-summary row keeps its values among an element's extension values.
    /// </summary>
    public static class ClhzExtPropNames
    {
        /// <summary>
        /// The row's grouping key (its name, spec, unit, kind and brand joined), which 材料过滤条件窗体 matches.
        /// </summary>
        public const string clhzGroupKey = "clhzGroupKey";
    }

    /// <summary>
    /// The material summary's filter windows taken together.
    /// </summary>
    public static class MaterialFilterWindows
    {
        /// <summary>
        /// Closes every open filter window of the material summary (the filter-condition and the search-filter window,
        /// known by their class names).
        /// </summary>
        public static void CloseAllFilterWindows()
        {
            string[] names = { "材料过滤条件窗体", "材料搜索过滤窗体" };
            foreach (Form form in Application.OpenForms.Cast<Form>()
                .Where(f => names.Contains(f.GetType().Name) && !f.IsDisposed && !f.Disposing).ToList())
            {
                form.Close();
            }
        }
    }
}
