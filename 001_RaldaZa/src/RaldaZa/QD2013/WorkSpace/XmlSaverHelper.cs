using System;
using System.IO;
using System.Xml.Linq;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// The folder of the workspace's XML files in the user's local application data (RaldaZa/Xml);
    /// a save that was interrupted leaves a temporary file (*.saving) there.
    /// </summary>
    public class XmlSaverHelper
    {
        public static readonly XmlSaverHelper Instance = new XmlSaverHelper(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa", "Xml"));

        private const string TempExtension = ".saving";

        private readonly string _directory;

        public XmlSaverHelper(string directory)
        {
            _directory = directory;
        }

        /// <summary>
        /// Creates the folder, and removes the temporary files of saves that were interrupted.
        /// </summary>
        public void Init()
        {
            Directory.CreateDirectory(_directory);
            foreach (string file in Directory.GetFiles(_directory, "*" + TempExtension))
            {
                File.Delete(file);
            }
        }
    }
}
