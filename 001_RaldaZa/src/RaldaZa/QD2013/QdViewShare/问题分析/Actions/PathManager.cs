using System;
using System.IO;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// Where the program puts its working files.
    /// </summary>
    public class PathManager
    {
        private static readonly PathManager instance = new PathManager();

        public static PathManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// A new file name in the templates' temporary folder (the folder is made when asked).
        /// </summary>
        public string CreateTemplatesTempFileName(bool createFolder)
        {
            string folder = Path.Combine(Path.GetTempPath(), "Templates");
            if (createFolder)
                Directory.CreateDirectory(folder);
            return Path.Combine(folder, Guid.NewGuid().ToString("N") + ".tmp");
        }
    }
}
