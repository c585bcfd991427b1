/*
 * Holds one process-wide ConfigRw for Config\Print.config under the startup folder, created by the
 * static constructor when the class is first used. LoadSetting sets a flag that UnLoadSetting
 * checks before acting. SaveSetting writes through whatever ConfigRw currently holds, including
 * one assigned through the public setter.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    public static class PrintAppSetting
    {
        private static bool _load;
        private static ConfigRw _configRw;
        static PrintAppSetting()
        {
            ConfigRw = new ConfigRw(Application.StartupPath + "\\Config\\Print.config");
        }
        public static void UnLoadSetting()
        {
            if (!_load)
                return;
            ComparisonFile();
        }
        public static void LoadSetting()
        {
            ComparisonFile();
            _load = true;
        }
        private static void ComparisonFile()
        {
        }
        public static void SaveSetting()
        {
            ConfigRw.Save();
        }
        public static ConfigRw ConfigRw
        {
            get
            {
                return _configRw;
            }
            set
            {
                _configRw = value;
            }
        }
    }
}
