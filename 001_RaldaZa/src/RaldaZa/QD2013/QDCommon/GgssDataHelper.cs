using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;
using System.Xml.Serialization;
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Base for config readers that fill Items from a file; subclasses decide what Load reads.
    /// </summary>
    public abstract class XConfigHelper<T>
    {
        private List<T> _items = new List<T>();

        /// <summary>
        /// 数据项集
        /// </summary>
        public List<T> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        public abstract void Load(string path);

        public XConfigHelper()
        {
        }

        /// <summary>
        /// Load is virtual and runs here, so an override executes before the derived constructor
        /// body has run.
        /// </summary>
        public XConfigHelper(string path)
        {
            Load(path);
        }
    }

    public abstract class XConfigHelper2<TConfig> where TConfig : new()
    {
        private TConfig _config;

        public TConfig Config
        {
            get { return _config; }
            set { _config = value; }
        }

        public abstract void Load(string path);

        public XConfigHelper2()
        {
        }

        public XConfigHelper2(string path)
        {
            Load(path);
        }
    }

    public abstract class XmlConfigHelper<T> : XConfigHelper<T>
    {
        private string _path;

        public XmlConfigHelper()
        {
        }

        public XmlConfigHelper(string path)
            : base(path)
        {
            // Set after base(path) has already run Load, so the path is kept even when the file is
            // missing.
            _path = path;
        }

        public abstract void Load(XElement element);

        public override void Load(string path)
        {
            // A missing file is ignored and leaves Items unchanged; malformed XML throws from
            // XElement.Load.
            if (File.Exists(path))
            {
                _path = path;
                var element = XElement.Load(path);
                Load(element);
            }
        }
    }
    public static class VersionUtils
    {
        public static bool FyDeVerCompare(string curVersion, string gcFydeVersion)
        {
            int curMainVersion, gcMainVersion;

            // True only when both strings parse as whole integers and the current one is not
            // greater, e.g. "3" vs "5" is true, "3.1" vs "5" is false.
            if (int.TryParse(curVersion, out curMainVersion) && int.TryParse(gcFydeVersion, out gcMainVersion) && curMainVersion <= gcMainVersion)
            {
                return true;
            }
            return false;
        }
    }
}
