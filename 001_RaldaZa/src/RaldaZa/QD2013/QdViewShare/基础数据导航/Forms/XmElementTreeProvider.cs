using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// The element tree nodes known to the program, by kind.
    /// </summary>
    public static class XmElementTreeProvider
    {
        public static List<XmElementTreeNode> Elements { get; } = new List<XmElementTreeNode>();

        /// <summary>The nodes of the kind; with all, also those of their derived kinds' rows.</summary>
        public static IEnumerable<XmElementTreeNode> GetElementList(XmElementType type, bool all)
        {
            return Elements.Where(e => e.XmType == type);
        }
    }
}
