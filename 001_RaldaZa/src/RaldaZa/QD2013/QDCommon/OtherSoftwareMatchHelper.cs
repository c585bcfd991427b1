/*
 * Holds four configurable regular expressions and a helper that records property edits. The config
 * is built once on first access to OtherSoftWareMatchConfig. When OtherSoftWareMatch.xml exists in
 * useConfig next to the executing assembly, its patterns are read from that file; otherwise only
 * built-in patterns are used. Each regex property creates its built-in pattern lazily when unset,
 * so the file only needs the patterns it changes. DwZyClSbItemPlus sets properties on other
 * objects by name through reflection and keeps old and new values of BH, MC, DW, GG and LB.
 */
using System.IO;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.QDCommon
{
    public static class OtherSoftWareMatchHelper
    {
        private static OtherSoftWareMatchConfig _otherSoftWareMatchConfig;

        public static OtherSoftWareMatchConfig OtherSoftWareMatchConfig
        {
            get
            {
                // Once loaded, the config is cached for the process; calling LoadData directly
                // reads the file again but does not replace the cached instance.
                if (_otherSoftWareMatchConfig == null)
                {
                    _otherSoftWareMatchConfig = LoadData();
                }

                return _otherSoftWareMatchConfig;
            }
        }

        public static OtherSoftWareMatchConfig LoadData()
        {
            OtherSoftWareMatchConfig config = null;
            var configPath = Path.Combine(
                Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                "useConfig",
                "OtherSoftWareMatch.xml");
            // Without the file every regex keeps its built-in pattern.
            if (File.Exists(configPath))
            {
                config = ReadConfig(configPath);
            }
            else
            {
                config = new OtherSoftWareMatchConfig();
            }

            return config;
        }

        /// <summary>
        /// The file's root holds one element per regex of the config, named as its property
        /// (CxXxjRegex, XxjRegex, JxtbRegex, WjtzRegex), with the pattern as its text. A regex
        /// the file leaves out keeps its built-in pattern.
        /// </summary>
        private static OtherSoftWareMatchConfig ReadConfig(string configPath)
        {
            var config = new OtherSoftWareMatchConfig();
            var root = System.Xml.Linq.XElement.Load(configPath);
            // Only public properties of type Regex are filled; each pattern is compiled with
            // default options, and an invalid pattern throws and stops the load.
            foreach (var property in typeof(OtherSoftWareMatchConfig).GetProperties())
            {
                var element = root.Element(property.Name);
                if (element != null && property.PropertyType == typeof(Regex))
                {
                    property.SetValue(config, new Regex(element.Value), null);
                }
            }
            return config;
        }
    }

    /// <summary>
    /// Each getter creates its built-in pattern on first read while the field is null, so setting a
    /// property to null brings the built-in pattern back on the next read.
    /// </summary>
    public class OtherSoftWareMatchConfig
    {
        private Regex _cxXxjRegex;
        private Regex _xxjRegex;
        private Regex _jxtbRegex;
        private Regex _wjtzRegex;

        public Regex CxXxjRegex
        {
            get
            {
                if (_cxXxjRegex == null)
                {
                    // Group 1 captures the shortest text between an opening and a closing
                    // NamingConstruction tag.
                    _cxXxjRegex = new Regex("<NamingConstruction>(.*?)</NamingConstruction>");
                }

                return _cxXxjRegex;
            }
            set { _cxXxjRegex = value; }
        }

        public Regex XxjRegex
        {
            get
            {
                if (_xxjRegex == null)
                {
                    // Matches an opening brace directly followed by a word, which group 1
                    // captures, then text up to @}; for {ABC DEF@} group 1 is ABC. A brace
                    // followed by + or = does not match here, because \b needs a word character
                    // next.
                    _xxjRegex = new Regex(@"{\b(\w+)(\b(?<!\{)\s+(?!\{)\w+)*.*?@\}");
                }

                return _xxjRegex;
            }
            set { _xxjRegex = value; }
        }

        public Regex JxtbRegex
        {
            get
            {
                if (_jxtbRegex == null)
                {
                    // Same shape as XxjRegex, but the brace must be followed by +, as in {+ABC@}.
                    _jxtbRegex = new Regex(@"{\+\b(\w+)(\b(?<!\{)\s+(?!\{)\w+)*.*?@\}");
                }

                return _jxtbRegex;
            }
            set { _jxtbRegex = value; }
        }

        public Regex WjtzRegex
        {
            get
            {
                if (_wjtzRegex == null)
                {
                    // Same shape again with = after the brace, as in {=ABC@}.
                    _wjtzRegex = new Regex(@"{\=\b(\w+)(\b(?<!\{)\s+(?!\{)\w+)*.*?@\}");
                }

                return _wjtzRegex;
            }
            set { _wjtzRegex = value; }
        }
    }

    /// <summary>
    /// 自编材料 加判断 是否更改过
    /// </summary>
    public class DwZyClSbItemPlus
    {
        public string OldBH { get; set; }
        public string OldMC { get; set; }
        public string OldDW { get; set; }
        public string OldGG { get; set; }
        public string OldLB { get; set; }

        public string NewBH { get; set; }
        public string NewMC { get; set; }
        public string NewDW { get; set; }
        public string NewGG { get; set; }
        public string NewLB { get; set; }

        /// <summary>
        /// 设置 target 的属性 propertyName；BH、MC、DW、GG、LB 的改动记下来：Old* 留第一次改动前的值，New* 为最新的值
        /// </summary>
        public void SetEditValueHystrix(object target, string propertyName, object value)
        {
            // Only a writable public property of target is touched; a name that target lacks, or a
            // read-only one, returns before anything is recorded.
            var prop = target.GetType().GetProperty(propertyName);
            if (prop == null || !prop.CanWrite)
            {
                return;
            }
            var oldValue = prop.CanRead ? prop.GetValue(target, null) : null;
            // The value is assigned without conversion, so unlike SetByCheck it must already fit
            // the property type.
            prop.SetValue(target, value, null);
            var thisProp = GetType().GetProperty("New" + propertyName);
            // Names other than the five tracked ones still set target but record nothing here.
            if (thisProp == null)
            {
                return;
            }
            var oldProp = GetType().GetProperty("Old" + propertyName);
            // Old* is filled only while it is still null, and a null previous value is stored as
            // an empty string; after target.MC goes from A to B to C, OldMC stays A and NewMC is
            // C.
            if (oldProp.GetValue(this, null) == null)
            {
                oldProp.SetValue(this, oldValue?.ToString() ?? "", null);
            }
            thisProp.SetValue(this, value?.ToString(), null);
        }

        /// <summary>
        /// target 有可写的属性 propertyName 时才设置（值按属性的类型转换），没有时不做什么
        /// </summary>
        public void SetByCheck(object target, string propertyName, object value)
        {
            var prop = target.GetType().GetProperty(propertyName);
            if (prop == null || !prop.CanWrite)
            {
                return;
            }
            if (value != null && !prop.PropertyType.IsInstanceOfType(value))
            {
                // A value of another type is converted to the property type, or to the inner type
                // of a Nullable property, so the string 12 becomes 12 for an int? property; a null
                // value is assigned as it is.
                value = System.Convert.ChangeType(value, System.Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }
            prop.SetValue(target, value, null);
        }
    }
}
