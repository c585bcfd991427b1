using System;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// Names for the enterprise data rows.
    /// </summary>
    public static class Utility
    {
        /// <summary>The name of the row type's base type (the type itself when it derives from nothing else).</summary>
        public static string FindSuperTypeName(Type type)
        {
            if (type == null)
                return string.Empty;
            return type.BaseType == null || type.BaseType == typeof(object) ? type.Name : type.BaseType.Name;
        }
    }
}
