using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RaldaZa.Framework.Helper;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// Keeps the values a dialog last took (DeBatchHsForm's factors and boxes) by name, one
    /// "name=value" line each in Setups\DialogValues.ini beside the program.
    /// </summary>
    public static class WindowUti
    {
        private static string FilePath
        {
            get { return Path.Combine(Path.Combine(ConfigHelper.BaseDirectory, "Setups"), "DialogValues.ini"); }
        }

        private static Dictionary<string, string> ReadAll()
        {
            var values = new Dictionary<string, string>();
            if (!File.Exists(FilePath))
            {
                return values;
            }
            foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                int at = line.IndexOf('=');
                if (at > 0)
                {
                    values[line.Substring(0, at)] = line.Substring(at + 1);
                }
            }
            return values;
        }

        /// <summary>
        /// The value last written under the name, or the default when there is none.
        /// </summary>
        public static string LoadFromConfig(string name, string defaultValue)
        {
            string value;
            return ReadAll().TryGetValue(name, out value) ? value : defaultValue;
        }

        public static void WriteConfig(string name, string value)
        {
            var values = ReadAll();
            values[name] = value ?? "";
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            var lines = new List<string>();
            foreach (var pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(FilePath, lines.ToArray(), Encoding.UTF8);
        }
    }
}
