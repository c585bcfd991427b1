/*
 * Base classes for loading settings from XML: XConfigHelper keeps a list of items and
 * XConfigHelper2 a single config object, each filled through an abstract Load(path).
 * XmlConfigHelper implements Load(path) by parsing the file and handing the root to the virtual
 * Load(XElement). By default that deserializes each root child with XmlSerializer and appends it
 * to Items, and subclasses can override this step. VersionUtils compares two integer version
 * strings.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;
using System.Xml.Serialization;
namespace RaldaZa.QD2013.QDCommon
{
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
        /// Load is called from this constructor, so a subclass override runs before the subclass
        /// constructor body; the subclass field initializers have already run, but anything set in
        /// its constructor body has not.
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

        /// <summary>
        /// As in XConfigHelper, the abstract Load runs before any subclass constructor body, and
        /// Config stays default until Load sets it.
        /// </summary>
        public XConfigHelper2(string path)
        {
            Load(path);
        }
    }

    public abstract class XmlConfigHelper<T> : XConfigHelper<T>, IEnumerable<T>
    {
        private string _path;

        /// <summary>
        /// 配置文件路径
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public XmlConfigHelper()
        {
        }

        public XmlConfigHelper(string path)
            : base(path)
        {
            // Set after base(path) has already run Load, so Path holds the given path even when
            // the file was missing and Load skipped it.
            _path = path;
        }

        /// <summary>
        /// Reads every child element of the root as one item (XmlSerializer, the element's own
        /// name as the root name) and appends it to Items.
        /// </summary>
        public virtual void Load(XElement element)
        {
            // Appends and never clears: loading twice gives duplicate items unless Clear is called
            // first.
            Items.AddRange(ReadItems(element));
        }

        /// <summary>
        /// 读出文件根节点下的每个子节点为一项；文件不存在时为空集合
        /// </summary>
        public static List<T> GetXml(string path)
        {
            if (!File.Exists(path))
            {
                return new List<T>();
            }
            return ReadItems(XElement.Load(path));
        }

        private static List<T> ReadItems(XElement element)
        {
            var items = new List<T>();
            foreach (var child in element.Elements())
            {
                // A serializer is built for each child with that child's name as the root, so
                // children with different element names all read as T; a child that does not fit T
                // makes Deserialize throw.
                var serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(child.Name.LocalName));
                using (var reader = child.CreateReader())
                {
                    items.Add((T)serializer.Deserialize(reader));
                }
            }
            return items;
        }

        public void Add(T item)
        {
            Items.Add(item);
        }

        public void Clear()
        {
            Items.Clear();
        }

        public T GetConfigInfo(System.Predicate<T> match)
        {
            return Items.Find(match);
        }

        public T[] GetConfigInfos(System.Predicate<T> match)
        {
            return Items.FindAll(match).ToArray();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void Load(string path)
        {
            // A missing file is skipped silently and leaves Items and Path unchanged.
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

            // True only when both strings parse as whole numbers and the current one is not
            // greater. ("3", "5") and ("5", "5") give true, ("5", "3") gives false, and "3.1" or
            // null gives false.
            if (int.TryParse(curVersion, out curMainVersion) && int.TryParse(gcFydeVersion, out gcMainVersion) && curMainVersion <= gcMainVersion)
            {
                return true;
            }
            return false;
        }
    }
}
