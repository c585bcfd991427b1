using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QB.Core.DataModels
{
    /// <summary>
    /// The detail of a comparison row (the row shown in a details grid).
    /// </summary>
    [ComVisible(false)]
    public class DataModel
    {
        public QdItemCompareResult Current { get; set; }

        /// <summary>
        /// Empties the list and leaves a new empty one in its place.
        /// </summary>
        public static void ClearCollection<T>(ref List<T> collection)
        {
            if (collection != null)
                collection.Clear();
            collection = new List<T>();
        }
    }
}
