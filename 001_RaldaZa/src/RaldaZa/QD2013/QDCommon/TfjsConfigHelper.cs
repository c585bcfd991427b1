/*
 * Reads Tfjs.config from the startup folder's Config folder into TfConfigItem entries, keyed by
 * the name attribute of each root child that has one. The static constructor loads the file once,
 * so the dictionary reflects the file as it was at first use; a missing file or root leaves it
 * empty. Each TfConfigItem parses optional jss, code, compare and data sections into TfJss, TfXm,
 * name/value and TfJsData objects. GetDefaultConfigItem picks one item for callers that have not
 * chosen one. A missing required attribute throws while parsing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public static class TfjsConfigHelper
    {
        private static string _configPath;
        private static Dictionary<string, TfConfigItem> _tfConfigItems = new Dictionary<string, TfConfigItem>();
        static TfjsConfigHelper()
        {
            LoadConfig();
        }

        private static void LoadConfig()
        {
            var fileName = Application.StartupPath + "\\Config\\Tfjs.config";
            if (!File.Exists(fileName))
                return;

            var root =XDocument.Load(fileName).Root;
            if (root == null)
                return;
            TfConfigItems.Clear();
            foreach (var element in root.Elements())
            {
                if (element.Attribute("name") == null)
                    continue;
                var name = element.Attribute("name").Value;
                // A repeated name value makes Add throw ArgumentException and stops the load
                // partway.
                TfConfigItems.Add(name, new TfConfigItem(element));
            }
        }

        public static Dictionary<string, TfConfigItem> TfConfigItems
        {
            get
            {
                return _tfConfigItems;
            }
            set
            {
                _tfConfigItems = value;
            }
        }

        /// <summary>
        /// Prefers the entry under the fixed key, then the first entry in enumeration order.
        /// Otherwise it builds a fresh item whose element has only a name attribute, so every list
        /// and dictionary property of that fallback is null.
        /// </summary>
        public static TfConfigItem GetDefaultConfigItem()
        {
            if (TfConfigItems.ContainsKey("安徽电力"))
                return TfConfigItems["安徽电力"];
            if (TfConfigItems.Any())
                return TfConfigItems.First().Value;
            return new TfConfigItem(new XElement("config",new XAttribute("name", "默认配置")));
        }
    }

    public class TfConfigItem
    {
        private List<string> _tszItems;
        private List<string> _jklxItems;
        private List<string> _ksItems;
        private List<TfJss> _jssItems;
        private Dictionary<string, TfXm> _tfDeItems;
        private List<TfXm> _tfQdItems;
        private Dictionary<string, string> _varCompares;
        private List<TfJsData> _tfJsDatas;

        public TfConfigItem(XElement element)
        {
            Init(element);
        }

        /// <summary>
        /// A null element or an absent section leaves the matching properties null rather than
        /// empty, so callers must check before use.
        /// </summary>
        private void Init(XElement element)
        {
            if(element==null)
                return;
            var jssElmeet = element.Element("jss");
            if (jssElmeet != null)
            {
                var items = jssElmeet.Elements();
                // items is a lazy query, read again by each of the three uses below. TfJss needs
                // the name, ks and jklx attributes, so a child missing one throws here first.
                JssItems = items.Select(x => new TfJss(x)).ToList();

                // Values are deduplicated and sorted by default string order, so KsItems and
                // JklxItems are unique and ordered.
                KsItems = items.Attributes("ks").Select(x => x.Value).Distinct().OrderBy(m=>m).ToList();
                JklxItems = items.Attributes("jklx").Select(x => x.Value).Distinct().OrderBy(m=>m).ToList();
                TszItems = new List<string>();
                // TszItems is the cross product in ks-major order: ks A,B and jklx 1,2 give A-1,
                // A-2, B-1, B-2. It can include pairs that no jss child has.
                foreach (var ks in KsItems)
                {
                    foreach (var jklx in JklxItems)
                    {
                        var tsz = ks + "-" + jklx;
                        TszItems.Add(tsz);
                    }
                }
            }

            var dfElmeet = element.Element("code");
            var dataItems = element.Element("data");

            if (dfElmeet != null)
            {
                // Each code child is parsed twice, into separate TfXm objects for the list and the
                // dictionary, so editing one does not change the other.
                TfQdItems = dfElmeet.Elements().Select(x=>new TfXm(x)).ToList();
                TfDeItems = new Dictionary<string, TfXm>();
                foreach (var xmElmeet in dfElmeet.Elements())
                {
                    var xm=new TfXm(xmElmeet);
                    // A repeated BH value makes Add throw.
                    TfDeItems.Add(xm.Bh,xm);
                }
            }
            //VarCompares
            var compareElements = element.Element("compare");
            if (compareElements != null)
            {
                VarCompares = new Dictionary<string, string>();
                foreach (var compareElement in compareElements.Elements())
                {
                    // Every compare child needs both Name and Value attributes, and Name must be
                    // unique, or parsing throws.
                    var name = compareElement.Attribute("Name").Value;
                    var value = compareElement.Attribute("Value").Value;
                    VarCompares.Add(name, value);
                }
            }
          
            if (dataItems != null)
            {
                var jsdatas = dataItems.Elements();
                // Each data child becomes one TfJsData, and the list keeps document order.
                TfJsDatas = jsdatas.Select(x=>new TfJsData(x)).ToList();
            }
        }

        public List<string> TszItems
        {
            get
            {
                return _tszItems;
            }
            set
            {
                _tszItems = value;
            }
        }

        public List<string> JklxItems
        {
            get
            {
                return _jklxItems;
            }
            set
            {
                _jklxItems = value;
            }
        }
        public List<string> KsItems
        {
            get
            {
                return _ksItems;
            }
            set
            {
                _ksItems = value;
            }
        }
        public List<TfJss> JssItems
        {
            get
            {
                return _jssItems;
            }
            set
            {
                _jssItems = value;
            }
        }

        public Dictionary<string, TfXm> TfDeItems
        {
            get
            {
                return _tfDeItems;
            }
            set
            {
                _tfDeItems = value;
            }
        }
        public List<TfXm> TfQdItems
        {
            get
            {
                return _tfQdItems;
            }
            set
            {
                _tfQdItems = value;
            }
        }
        public Dictionary<string, string> VarCompares
        {
            get
            {
                return _varCompares;
            }
            set
            {
                _varCompares = value;
            }
        }
        public List<TfJsData> TfJsDatas
        {
            get
            {
                return _tfJsDatas;
            }
            set
            {
                _tfJsDatas = value;
            }
        }
    }
   

    public class TfJsData
    {
        private string _tsz;
        private string _xz;
        private string _jklx;
        private Dictionary<string, double> _data;

        /// <summary>
        /// The first attribute not named jss is taken in its serialized text form. Parentheses are
        /// stripped and the text is split on colons, so it must contain a colon or str[1] throws.
        /// Pieces 0 and 1 joined by a hyphen give Tsz, and piece 1 alone gives Jklx.
        /// </summary>
        public TfJsData(XElement element)
        {
            var str = element.Attributes().First(x=>x.Name!="jss").ToString().Replace("(","").Replace(")","").Split(':');
            Tsz = str[0] + "-" + str[1];
            // The jss attribute is required; its value becomes Xz.
            Xz = element.Attribute("jss").Value;
            Jklx = str[1];
            var data = element.Attributes().Where(x=>x.Name!="jss").ToDictionary(x => x.Name.ToString(), x => Convert.ToDouble(x.Value));
            Data = data;
        }

        public string Tsz
        {
            get
            {
                return _tsz;
            }
            set
            {
                _tsz = value;
            }
        }
        public string Xz
        {
            get
            {
                return _xz;
            }
            set
            {
                _xz = value;
            }
        }

        public string Jklx
        {
            get
            {
                return _jklx;
            }
            set
            {
                _jklx = value;
            }
        }

        public Dictionary<string, double> Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

    }
     
    public class TfJss
    {
        private string _jklx;
        private string _jss;
        private string _xz;

        /// <summary>
        /// Xz joins ks and jklx with a hyphen, the same form as TszItems entries: ks "A" and jklx
        /// "1" give "A-1". The jklx, name and ks attributes are all required.
        /// </summary>
        public TfJss(XElement element)
        {
            Jklx = element.Attribute("jklx").Value;
            Jss = element.Attribute("name").Value;
            Xz = element.Attribute("ks").Value + "-" + element.Attribute("jklx").Value;
        }

        public string Jklx
        {
            get
            {
                return _jklx;
            }
            set
            {
                _jklx = value;
            }
        }
        public string Jss
        {
            get
            {
                return _jss;
            }
            set
            {
                _jss = value;
            }
        }
        public string Xz
        {
            get
            {
                return _xz;
            }
            set
            {
                _xz = value;
            }
        }
    }
    public class TfXm
    {
        private string _bh;
        private string _mc;
        private string _dw;
        private double _zfl;

        public TfXm(XElement element)
        {
            Bh = element.Attribute("BH").Value;
            Mc = element.Attribute("Name").Value;
            Dw = element.Attribute("Unit").Value;
            Zfl = Convert.ToDouble(element.Attribute("PY").Value);
        }

        public string Bh
        {
            get
            {
                return _bh;
            }
            set
            {
                _bh = value;
            }
        }
        public string Mc
        {
            get
            {
                return _mc;
            }
            set
            {
                _mc = value;
            }
        }
        public string Dw
        {
            get
            {
                return _dw;
            }
            set
            {
                _dw = value;
            }
        }
        public double Zfl
        {
            get
            {
                return _zfl;
            }
            set
            {
                _zfl = value;
            }
        }
    }
}
