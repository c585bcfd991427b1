using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// The system settings: System.ini beside the program, in INI form ([Section] lines, then
    /// key=value lines; ';' starts a comment). A missing file reads as empty. Section and key names
    /// ignore case.
    /// </summary>
    public class SystemIni
    {
        public const String FileName = "System.ini";

        /// <summary>
        /// Section read by KeyValue.
        /// </summary>
        public const String SystemSection = "System";

        private static SystemIni _ini;

        private readonly Dictionary<String, Dictionary<String, String>> _sections =
            new Dictionary<String, Dictionary<String, String>>(StringComparer.OrdinalIgnoreCase);

        public SystemIni()
            : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName))
        {
        }

        public SystemIni(String path)
        {
            if (!File.Exists(path))
                return;

            Dictionary<String, String> section = null;
            foreach (var rawLine in File.ReadAllLines(path, Encoding.UTF8))
            {
                var line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    var name = line.Substring(1, line.Length - 2).Trim();
                    if (!_sections.TryGetValue(name, out section))
                    {
                        section = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);
                        _sections[name] = section;
                    }
                    continue;
                }
                var pos = line.IndexOf('=');
                if (section == null || pos <= 0)
                    continue;
                section[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Trim();
            }
        }

        /// <summary>
        /// The settings of the program's own System.ini, read once.
        /// </summary>
        public static SystemIni GetIni()
        {
            if (_ini == null)
                _ini = new SystemIni();
            return _ini;
        }

        public bool KeyExist(String section, String key)
        {
            Dictionary<String, String> values;
            return _sections.TryGetValue(section, out values) && values.ContainsKey(key);
        }

        /// <summary>
        /// The value of key in the System section, or null when it is not set.
        /// </summary>
        public String KeyValue(String key)
        {
            return ReadValue(SystemSection, key);
        }

        /// <summary>
        /// The address of the update service (updateService) or of the product's service, from the
        /// Service section; without a setting, CommonParam.Constant_DefaultServiceUri.
        /// </summary>
        public String GetUri(bool updateService)
        {
            var key = updateService ? CommonParam.Constant_UpdateServiceUri_Key : CommonParam.Constant_ServiceUri_Key;
            var uri = ReadValue(CommonParam.Constant_Service_Key, key);
            return String.IsNullOrEmpty(uri) ? CommonParam.Constant_DefaultServiceUri : uri;
        }

        private String ReadValue(String section, String key)
        {
            Dictionary<String, String> values;
            String value;
            if (_sections.TryGetValue(section, out values) && values.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
