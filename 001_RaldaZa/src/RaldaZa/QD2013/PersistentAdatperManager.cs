using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Reads a project file of the current kind into its document (QdContext.PersistentAdatperManager).
    /// </summary>
    public class PersistentAdatperManager
    {
        /// <summary>
        /// The document the file holds; a file that can't be read gives a result without one, with
        /// the reason.
        /// </summary>
        public PersistentReadResult Read(string path)
        {
            try
            {
                return new PersistentReadResult(DocumentUtils.Load(path), null);
            }
            catch (Exception ex)
            {
                return new PersistentReadResult(null, ex.Message);
            }
        }
    }

    /// <summary>
    /// What PersistentAdatperManager.Read read.
    /// </summary>
    public class PersistentReadResult
    {
        public PersistentReadResult(Document document, string message)
        {
            Document = document;
            Message = message;
        }

        public Document Document { get; private set; }

        /// <summary>Why the file could not be read (null when it was).</summary>
        public string Message { get; private set; }

        public bool Success()
        {
            return Document != null;
        }
    }
}
