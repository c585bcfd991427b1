using System;
using System.IO;

namespace RaldaZa.Framework.Common
{
    public abstract class FileType : IExpansion
    {
        /// <summary>
        /// Subclasses and same-assembly code set these fields; from outside, the matching
        /// properties are read-only.
        /// </summary>
        protected internal string[] extensions;
        protected internal string name;
        protected internal FileTypeFlags flags;
        protected internal string filter;

        protected abstract object OnLoad(Stream input, OpenFileParams param);

        public string[] Extensions
        {
            get
            {
                // This returns the stored array itself, so changing its elements changes this file
                // type's extensions.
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
                // Each Supports property tests one bit, and flags can combine bits, so a type may
                // support loading and saving together.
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
