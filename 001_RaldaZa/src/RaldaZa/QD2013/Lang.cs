using System.Collections.Generic;
using System.IO;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The program's texts by key, read from the language table beside the program
    /// (SystemData/SystemConfig/Lang.txt, a "KEY=text" line each); a key the table lacks stands for itself.
    /// </summary>
    public static class Lang
    {
        private static Dictionary<string, string> _texts;

        public static string _(string key)
        {
            if (_texts == null)
            {
                var texts = new Dictionary<string, string>();
                string file = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SystemData", "SystemConfig", "Lang.txt");
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int at = line.IndexOf('=');
                        if (at > 0)
                            texts[line.Substring(0, at).Trim()] = line.Substring(at + 1).Trim();
                    }
                _texts = texts;
            }
            string text;
            return key != null && _texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
