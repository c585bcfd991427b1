using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// How CatalogData.Load went.
    /// </summary>
    public enum enLoadResult
    {
        Success,
        IsJiagonglogFile,
        WrongPassword,
        UnknowSpecialFile,
        /// <summary>The file could not be read; CatalogData.Msg says why.</summary>
        Failed
    }

    /// <summary>
    /// A project file of another kind or version, opened in compatibility mode: read as a project of
    /// the current kind where the program can read it, and handed on as a new document that keeps
    /// the source only as its backup path (a save asks for a file of the current kind).
    /// </summary>
    public class CatalogData
    {
        private readonly string _path;
        private Document _document;

        public CatalogData(string path)
        {
            _path = path;
        }

        /// <summary>Why the file could not be read.</summary>
        public string Msg { get; private set; }

        /// <summary>The file the document came from.</summary>
        public string BackupPath { get; set; }

        public enLoadResult Load()
        {
            try
            {
                _document = DocumentUtils.Load(_path);
            }
            catch (Exception ex)
            {
                Msg = ex.Message;
                return enLoadResult.Failed;
            }
            if (_document == null)
            {
                Msg = "文件中没有可读取的工程。";
                return enLoadResult.Failed;
            }
            return enLoadResult.Success;
        }

        public Document ConvertToDocument()
        {
            _document.FileName = null;
            _document.BackupFullPath = BackupPath;
            return _document;
        }
    }
}
