using System;
using System.IO;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.BLL.文件编辑
{
    /// <summary>
    /// What ties a file tab to its document.
    /// </summary>
    public static class DocumentTabUse
    {
        /// <summary>
        /// Records that the document of helpers is the one at filename (QdFileTabHandle.GetGcByFilename).
        /// </summary>
        public static void SetDocumentIdent(DocumentHelpers helpers, string filename)
        {
            if (helpers == null || helpers.Document == null || string.IsNullOrEmpty(filename))
            {
                return;
            }
            lock (QdFileTabHandle.Documents)
            {
                QdFileTabHandle.Documents[Path.GetFullPath(filename)] = new WeakReference<Document>(helpers.Document);
            }
        }
    }
}
