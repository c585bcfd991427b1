using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Checks made before an object is written to its file.
    /// </summary>
    public static class QObjHelper
    {
        /// <summary>
        /// Whether obj may be written to a file of the kind storeName (the file's extension).
        /// saved is the result the save reports unless a later step of it sets another: true,
        /// the file is written. extractDisabled tells that the project turned the extraction of
        /// its data on save off; the file is still written then.
        /// </summary>
        public static bool CheckSaveQObj(string storeName, QObject obj, out bool saved, bool extractDisabled)
        {
            saved = true;
            return obj != null;
        }
    }
}
