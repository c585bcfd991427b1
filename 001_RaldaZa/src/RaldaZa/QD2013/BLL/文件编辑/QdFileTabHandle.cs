using System;
using System.Collections.Generic;
using System.IO;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.BLL.文件编辑
{
    /// <summary>
    /// The project documents open in the program's file tabs, by the file they were saved to.
    /// </summary>
    public static class QdFileTabHandle
    {
        /// <summary>
        /// The documents by full file name (case ignored), as DocumentTabUse.SetDocumentIdent
        /// recorded them; held weakly, so that a closed document is not kept alive.
        /// </summary>
        internal static readonly Dictionary<string, WeakReference<Document>> Documents =
            new Dictionary<string, WeakReference<Document>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The document last saved to filename; null when none was, or it is gone.
        /// </summary>
        public static Document GetGcByFilename(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }
            lock (Documents)
            {
                WeakReference<Document> reference;
                Document document;
                if (Documents.TryGetValue(Path.GetFullPath(filename), out reference) && reference.TryGetTarget(out document))
                {
                    return document;
                }
                return null;
            }
        }
    }
}
