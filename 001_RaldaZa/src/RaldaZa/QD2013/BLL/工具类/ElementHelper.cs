using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.BLL.工具类
{
    /// <summary>
    /// Searches in an element tree.
    /// </summary>
    public static class ElementHelper
    {
        /// <summary>
        /// The first T at or below root, in depth-first order, that match accepts (any T when
        /// match is null); null when there is none. Removed elements are skipped.
        /// </summary>
        public static T FirstDescendantOrSelfOrDefault<T>(Element root, Func<T, bool> match) where T : Element
        {
            if (root == null)
            {
                return null;
            }
            return root.FindElement<T>(match ?? (p => true), true, true);
        }
    }
}
