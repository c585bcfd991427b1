using System;

namespace RaldaZa.QD2013.Model
{
    partial class Document
    {
        /// <summary>
        /// The extension of the document's file name (lower case, with its dot; empty when it
        /// has none), which tells the kind of project file (see FileExtension).
        /// </summary>
        public string FileStoreName
        {
            get
            {
                return string.IsNullOrEmpty(this.FileName) ? "" : System.IO.Path.GetExtension(this.FileName).ToLowerInvariant();
            }
        }

        /// <summary>
        /// The name a document is known by until it is given one: its file name without the
        /// extension, or its element name when it has no file yet.
        /// </summary>
        public string DefaultName
        {
            get
            {
                return string.IsNullOrEmpty(this.FileName) ? this.Name : System.IO.Path.GetFileNameWithoutExtension(this.FileName);
            }
        }
    }
}
