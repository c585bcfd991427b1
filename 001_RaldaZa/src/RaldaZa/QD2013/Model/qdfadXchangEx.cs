using System.Collections;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Reading of the lists a project file exchanges as entries of its package.
    /// </summary>
    public static class qdfadXchangEx
    {
        /// <summary>
        /// A new list of type T with the items of the entry reader stands on (the form
        /// SaveHelper writes a list in).
        /// </summary>
        public static T ReadFaFile<T>(IPackReader reader) where T : IList, new()
        {
            var list = new T();
            SaveHelper.FromStream(reader.GetStream(), list);
            return list;
        }
    }
}
