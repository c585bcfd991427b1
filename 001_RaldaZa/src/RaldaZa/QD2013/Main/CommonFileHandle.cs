using System.IO;
using System.Text;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// Reads the small text files the client is handed (paths of projects to open).
    /// </summary>
    public class CommonFileHandle
    {
        /// <summary>
        /// The file's text (UTF-8); "" when there is no such file.
        /// </summary>
        public string Read(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return "";
            }
            return File.ReadAllText(path, Encoding.UTF8);
        }
    }
}
