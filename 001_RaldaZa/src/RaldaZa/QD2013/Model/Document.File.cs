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

        [NonSerialized]
        private DocumentDirtyFlags _dirtyFlags;

        /// <summary>
        /// What changed in the document since it was opened or saved (see DocumentDirtyFlags).
        /// </summary>
        public DocumentDirtyFlags DirtyFlags
        {
            get { return this._dirtyFlags ?? (this._dirtyFlags = new DocumentDirtyFlags()); }
        }

        /// <summary>
        /// The text the workspace shows for the document in its title.
        /// </summary>
        public string TitleDisplay { get; set; }

        /// <summary>
        /// The name a document is known by until it is given one: its file name without the
        /// extension, or, when it has no file yet, its title (TitleDisplay) or else its element name.
        /// </summary>
        public string DefaultName
        {
            get
            {
                return string.IsNullOrEmpty(this.FileName) ? (string.IsNullOrEmpty(this.TitleDisplay) ? this.Name : this.TitleDisplay) : System.IO.Path.GetFileNameWithoutExtension(this.FileName);
            }
        }

        /// <summary>
        /// The document's file name with its extension, without the folder (empty when it has no file).
        /// </summary>
        public string FileShortName
        {
            get { return string.IsNullOrEmpty(this.FileName) ? "" : System.IO.Path.GetFileName(this.FileName); }
        }
    }
}
