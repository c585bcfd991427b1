using System.Linq;
using System.Reflection;

namespace QB.Core.Common
{
    /// <summary>
    /// Copies values between QB's exchange-file elements and its model objects.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Copies every readable public property of entry to the writable public property of output
        /// with the same name and type (GCZJWJ.GCMC to Document.GCMC, ...); others stay as they are.
        /// </summary>
        public static void EntityMapping<T, TResult>(T entry, TResult output)
        {
            if (entry == null || output == null)
            {
                return;
            }
            PropertyInfo[] targets = output.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo source in entry.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                PropertyInfo target = targets.FirstOrDefault(p => p.Name == source.Name && p.CanWrite && p.PropertyType == source.PropertyType && p.GetIndexParameters().Length == 0);
                if (target != null)
                {
                    target.SetValue(output, source.GetValue(entry, null), null);
                }
            }
        }
    }
}
