using System.Collections.Generic;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The layouts of the navigation grids by grid name, kept while the program runs (none: empty text).
    /// </summary>
    public class 装材汇总布局
    {
        private readonly Dictionary<string, string> _layouts = new Dictionary<string, string>();

        public string GetLayout(string gridName)
        {
            string layout;
            return this._layouts.TryGetValue(gridName ?? "", out layout) ? layout : "";
        }

        /// <summary>
        /// The names of the layouts kept, one a line.
        /// </summary>
        public string GetLayoutsString(string gridName)
        {
            return string.Join("\n", this._layouts.Keys);
        }

        public void SaveLayout(string gridName, string layout)
        {
            this._layouts[gridName ?? ""] = layout;
        }
    }
}
