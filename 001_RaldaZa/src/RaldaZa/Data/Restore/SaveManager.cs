using System.Linq;
using System.Reflection;
using RaldaZa.Framework.Core;

namespace RaldaZa.Data.Restore
{
    /// <summary>
    /// Sets again what reading an object back from XML leaves unset.
    /// </summary>
    public static class SaveManager
    {
        /// <summary>
        /// Each list the object holds in a public property (IQList) gets the object as its owner; a list's items are owned by the list already when added. Nothing for null.
        /// </summary>
        public static void RestoreChildren(object obj)
        {
            if (obj == null)
                return;
            foreach (PropertyInfo property in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && typeof(IQList).IsAssignableFrom(p.PropertyType)))
            {
                var child = property.GetValue(obj, null) as ISetOwner;
                if (child != null)
                    child.SetOwner(obj);
            }
        }
    }
}
