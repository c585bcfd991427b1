/*
 * Describes a kind of file the program can load: its extensions, display name, dialog filter and
 * capability flags, with the loading itself done in a derived class's OnLoad. The Xml property
 * returns a single shared XmlProjectFileType. That class's constructor fills these fields, and its
 * OnLoad hands the stream to DocumentUtils.OpenByJjFile. Each Supports property tests one bit of
 * flags, so it is true exactly when that bit is set, whatever other bits are present.
 */
using System;
using System.IO;

namespace RaldaZa.Framework.Common
{
    public abstract class FileType : IExpansion
    {
        protected internal string[] extensions;
        protected internal string name;
        protected internal FileTypeFlags flags;
        protected internal string filter;

        protected abstract object OnLoad(Stream input, OpenFileParams param);

        /// <summary>
        /// The program's XML project file.
        /// </summary>
        public static FileType Xml { get; } = new XmlProjectFileType();

        /// <summary>
        /// The program's project file, read as the program opens a project.
        /// </summary>
        private class XmlProjectFileType : FileType
        {
            public XmlProjectFileType()
            {
                name = "工程文件";
                flags = FileTypeFlags.CanLoad;
                extensions = new[] { RaldaZa.QD2013.Model.FileExtension.Document_Ex };
                // Builds a file dialog filter of the form description|pattern. For an extension E
                // the text reads 工程文件(*E)|*E.
                filter = "工程文件(*" + RaldaZa.QD2013.Model.FileExtension.Document_Ex + ")|*" + RaldaZa.QD2013.Model.FileExtension.Document_Ex;
            }

            protected override object OnLoad(Stream input, OpenFileParams param)
            {
                // Returns whatever OpenByJjFile reads from the stream.
                return RaldaZa.QD2013.Model.DocumentUtils.OpenByJjFile(input);
            }
        }

        public string[] Extensions
        {
            get
            {
                return extensions;
            }
        }

        public string Filter
        {
            get
            {
                return filter;
            }
        }

        public FileTypeFlags Flags
        {
            get
            {
                return flags;
            }
        }

        public bool SupportsCustomHeaders
        {
            get
            {
                // A bitwise AND with the flag is nonzero only when that bit is set, whatever other
                // flags are combined with it.
                return (flags & FileTypeFlags.SupportsCustomHeaders) != 0;
            }
        }

        public bool SupportsSaving
        {
            get
            {
                return (flags & FileTypeFlags.SupportsSaving) != 0;
            }
        }

        public bool SupportsLoading
        {
            get
            {
                return (flags & FileTypeFlags.SupportsLoading) != 0;
            }
        }
    }
}
