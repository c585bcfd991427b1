/*
 * On first read, builds a shared static list with one instance of each type that
 * TypeHelper.GetInherit reports for QtfSubItemExt in the given namespace. Generic, abstract and
 * non-class types are skipped.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.DataCenter.TemplateCenter.定制费用
{
    public class QtfSubItemsJssHelper
    {
        /// <summary>
        /// Public field. Setting it to null makes the next read of QtfSubItemExts rebuild the list.
        /// </summary>
        public static List<QtfSubItemExt> _QtfSubItemExts;
        private static bool mLoaded;
        public static List<QtfSubItemExt> QtfSubItemExts
        {
            get
            {
                if (_QtfSubItemExts == null)
                {
                    _QtfSubItemExts = new List<QtfSubItemExt>();

                    IEnumerable<Type> list = TypeHelper.GetInherit<QtfSubItemExt>("RaldaZa.QD2013.DataCenter.TemplateCenter.定制费用");
                    foreach (Type t in list)
                    {
                        if (!t.IsGenericType && t.IsClass && !t.IsAbstract)
                        {
                            // A type without a public parameterless constructor makes
                            // CreateInstance throw. A result that is not a QtfSubItemExt becomes
                            // null through the as cast.
                            _QtfSubItemExts.Add(Activator.CreateInstance(t) as QtfSubItemExt);
                        }
                    }
                }
                return _QtfSubItemExts;
            }

        }
    }
}
