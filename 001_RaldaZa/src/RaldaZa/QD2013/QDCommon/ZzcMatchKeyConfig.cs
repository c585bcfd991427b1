/*
 * Reads component match keys from a config file once, in the static constructor, into a dictionary
 * keyed by each item's trimmed MC. Each ZzcItem element, found at any depth, is parsed by the
 * ZzcItem constructor. If the file is missing, a message box shows the path and ZzcConfigItems
 * stays null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.QDCommon
{
    public static class ZzcMatchConfigHelper
    {
        private static string _configPath;
        private static Dictionary<string, ZzcItem> _zzcConfigItems;

        public static Dictionary<string, ZzcItem> ZzcConfigItems { get => _zzcConfigItems; set => _zzcConfigItems = value; }

        static ZzcMatchConfigHelper()
        {
            LoadConfig();
        }
        private static void LoadConfig()
        {
            var path = PubDefineCs.zlPlace + "构配件编辑.config";
            if (!File.Exists(path))
            {
                // After this, ZzcConfigItems is null, so callers must check it before use.
                MessageBox.Show("配置文件路径不存在"+ path);
                return;
            }
            XDocument config = XDocument.Load(path);
            // ToDictionary throws ArgumentException when two items share a trimmed MC; thrown
            // inside the static constructor, it leaves the whole type unusable.
            ZzcConfigItems=config.Descendants("ZzcItem").Select(x=>new ZzcItem(x)).ToDictionary(x=>x.TrimMC,x=>x);

        }
    }
    public class ZzcItem
    {
        private string _tag;
        private string _mc;
        private string _gg;

        /// <summary>
        /// Set only in the constructor, so changing MC later does not update TrimMC or the
        /// dictionary key.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private string _trimMC;
        [NonSerialized]
        [XmlIgnore]
        private string _trimGG;

        public ZzcItem(XElement xElement)
        {
            // The Tag, MatchKey_MC and MatchKey_GG child elements are required, or .Value on null
            // throws; Tag is exposed as DW.
            _tag = xElement.Element("Tag").Value;
            _mc = xElement.Element("MatchKey_MC").Value.Trim();
            _gg = xElement.Element("MatchKey_GG").Value.Trim();
            _trimMC = _mc.Trim();
            _trimGG = _gg.Trim();
        }

        public string MC { get => _mc; set => _mc = value; }
        public string GG { get => _gg; set => _gg = value; }
        public string DW { get => _tag; set => _tag = value; }

        [XmlIgnore]
        public string TrimMC => _trimMC;

        [XmlIgnore]
        public string TrimGG => _trimGG;
    }
}
