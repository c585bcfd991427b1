using System;

namespace QB.Model
{
    /// <summary>
    /// A loaded document's project: whether it is a tender's (招标) project, its file's path and
    /// where it was last read from (LastAcess: the file info block of the load).
    /// </summary>
    [Serializable]
    public class DocumentProject
    {
        public bool IsZBProject { get; set; }

        public string FilePath { get; set; }

        public string LastAcess { get; set; }

        /// <summary>
        /// Whether the licence read from the lock covers this product's year (the upper edition).
        /// </summary>
        public bool lookUpEditionUpper(RaldaZa.Framework.AppManager.AppInfo info)
        {
            return info != null && info.YcYear >= Decimal.Parse(RaldaZa.Framework.AppManager.CommonParam.ProductYear);
        }
    }
}
