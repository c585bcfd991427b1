using System;
using System.IO;
using System.Text;
using RaldaZa.QD2013.Domain;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// Keeps the user's local settings (Domain.Config.Default) in a file of the user's local
    /// application data.
    /// </summary>
    public class LocalCommand
    {
        public static readonly LocalCommand Current = new LocalCommand(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa", "LocalSetting.ini"));

        private readonly string _settingFile;

        public LocalCommand(string settingFile)
        {
            _settingFile = settingFile;
        }

        /// <summary>
        /// Writes the settings, one "name=value" line each.
        /// </summary>
        public void SaveSetting()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_settingFile));
            File.WriteAllText(_settingFile, "MainFormSettings=" + Config.Default.MainFormSettings + Environment.NewLine, Encoding.UTF8);
        }
    }
}
