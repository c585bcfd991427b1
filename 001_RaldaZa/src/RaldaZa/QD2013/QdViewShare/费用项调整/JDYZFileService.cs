using System;
using System.IO;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// Tells whether a check file was loaded from the project's own folder (the file kept beside
    /// the project, 鉴定一致 JDYZ).
    /// </summary>
    public class JDYZFileService
    {
        private readonly string _projectFolder;

        private JDYZFileService(string projectFolder)
        {
            _projectFolder = projectFolder;
        }

        public static JDYZFileService NewInstanceForGcDocFilePath(string projectFolder)
        {
            return new JDYZFileService(projectFolder);
        }

        public bool IsLoadedFromJdyzFile(Document checkFile)
        {
            if (checkFile == null || string.IsNullOrEmpty(checkFile.RootFileDirPath) || string.IsNullOrEmpty(_projectFolder))
                return false;
            return string.Equals(Path.GetFullPath(checkFile.RootFileDirPath).TrimEnd(Path.DirectorySeparatorChar),
                Path.GetFullPath(_projectFolder).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
        }
    }
}
