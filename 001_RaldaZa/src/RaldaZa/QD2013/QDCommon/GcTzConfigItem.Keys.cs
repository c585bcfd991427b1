using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    public partial class GcTzConfigItem
    {
        private static readonly Dictionary<string, GcTzConfigItem> _keys = new Dictionary<string, GcTzConfigItem>();

        private static GcTzConfigItem Key(string name, string defaultValue = "")
        {
            GcTzConfigItem item;
            if (!_keys.TryGetValue(name, out item))
                _keys[name] = item = new GcTzConfigItem { Name = name, DefaultValue = defaultValue };
            return item;
        }

        // The information-price panel's user settings: the city (CityArea; the custom cities CityArea1..n),
        // the county, the province, the local information-price folder and the price-adjustment table folder.
        public static readonly GcTzConfigItem CityArea = Key("CityArea");
        public static readonly GcTzConfigItem CountyArea = Key("CountyArea");
        public static readonly GcTzConfigItem CityArea0 = Key("CityArea0");
        public static readonly GcTzConfigItem ProvinceName = Key("ProvinceName", "福建省");
        public static readonly GcTzConfigItem XxjFilePath = Key("XxjFilePath", DataPath.RootTemp);
        public static readonly GcTzConfigItem LocalJxtbPath = Key("LocalJxtbPath", Path.Combine(DataPath.RootTemp, "调价表"));

        /// <summary>The city and county keys, in the order their custom entries follow CityArea.</summary>
        public static readonly GcTzConfigItem[] Values = { CityArea, CountyArea };

        /// <summary>The key n places after this one (CityArea + 2 is CityArea2).</summary>
        public static GcTzConfigItem operator +(GcTzConfigItem item, int n)
        {
            return n == 0 ? item : Key(item.Name + n);
        }

        /// <summary>What the key stands for: its value in the user settings, else its default.</summary>
        public string GetEnumDescription()
        {
            return G.Param.UserConfig.GetConfigKeyValue(this);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The program's parameters the information-price panel reads.
    /// </summary>
    public static class G
    {
        public static readonly GcTzParam Param = new GcTzParam();
    }

    public class GcTzParam
    {
        public GcTzUserConfig UserConfig { get; } = new GcTzUserConfig(Path.Combine(Application.StartupPath, "Setups", "XxjUserConfig.ini"));

        /// <summary>How many custom cities (CityArea1..n) the settings hold.</summary>
        public int CustomCityAreaSize
        {
            get
            {
                int size;
                return int.TryParse(UserConfig.GetValue("CustomCityAreaSize"), out size) ? size : 0;
            }
        }

        /// <summary>Whether the county goes with the city to the on-line price table.</summary>
        public bool IsUseCountry
        {
            get { return UserConfig.GetValue("IsUseCountry") != "0"; }
        }
    }

    /// <summary>
    /// The user's settings, one "key=value" line each in a file (kept as they are set).
    /// </summary>
    public class GcTzUserConfig
    {
        private readonly string _file;

        public GcTzUserConfig(string file)
        {
            _file = file;
        }

        private Dictionary<string, string> Read()
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(_file))
                foreach (string line in File.ReadAllLines(_file))
                {
                    int at = line.IndexOf('=');
                    if (at > 0)
                        values[line.Substring(0, at)] = line.Substring(at + 1);
                }
            return values;
        }

        public string GetValue(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : null;
        }

        public string GetConfigKeyValue(GcTzConfigItem item)
        {
            return GetValue(item.Name) ?? item.DefaultValue ?? string.Empty;
        }

        public void SetConfigKeyValue(GcTzConfigItem item, string value)
        {
            var values = Read();
            values[item.Name] = value ?? string.Empty;
            Directory.CreateDirectory(Path.GetDirectoryName(_file));
            File.WriteAllLines(_file, values.Select(p => p.Key + "=" + p.Value).ToArray());
        }
    }
}
