/*
 * Holds data types and default services for parametric bill items. HsService reads the selected
 * specialty from QdParamDb and turns HsRule lists into four kinds of conversion record.
 * DefaultQdCalculator lists the rations stored for a bill item as components, and
 * ListingPropertyAnalyser moves the chosen ration to the front. RustValue and JsonApi carry
 * loosely typed values between JSON text and expressions. The rule split is strict: a rule with a
 * SrcClBh becomes a ReplaceZc, and one without becomes an AddDe.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 定额专业：参数文本（Text）及其选项（Options，JSON）
    /// </summary>
    public class HsSpecialty
    {
        public string Specialty { get; set; }

        public string Text { get; set; }

        public string Options { get; set; }
    }

    /// <summary>
    /// 定额专业的选择及各类换算项的生成
    /// </summary>
    public interface IHsService
    {
        /// <summary>
        /// 所选的定额专业；没有时为 null
        /// </summary>
        HsSpecialty GetSelected(string specialty);

        IEnumerable<THs> BuildTHses(IEnumerable<HsRule> rules);

        IEnumerable<DjHs> BuildDjHses(IEnumerable<HsRule> rules);

        IEnumerable<ReplaceZc> BuildZcHses(IEnumerable<HsRule> rules);

        IEnumerable<AddDe> BuildAddDes(IEnumerable<HsRule> rules);
    }

    /// <summary>
    /// The selected specialty comes from the library's Specialties (the one named, else the first
    /// selected); each kind of conversion is made from the rules that held.
    /// </summary>
    public class HsService : IHsService
    {
        public HsSpecialty GetSelected(string specialty)
        {
            // Ordering by rowid makes the fallback the earliest stored selected row.
            var rows = QdParamDb.Query("SELECT * FROM Specialties WHERE Selected=1 ORDER BY rowid", r => new HsSpecialty
            {
                Specialty = QdParamDb.Text(r, "Specialty"),
                Text = QdParamDb.Text(r, "Text"),
                Options = QdParamDb.Text(r, "Options"),
            });
            // With selected rows A and B, asking for "B" gives B and asking for "C" gives A. When
            // no row is selected the result is null.
            return rows.FirstOrDefault(x => x.Specialty == specialty) ?? rows.FirstOrDefault();
        }

        public IEnumerable<THs> BuildTHses(IEnumerable<HsRule> rules)
        {
            // Builds one THs per rule with no filter. ToList runs the rules once and returns a
            // fixed snapshot.
            return rules.Select(x => new THs { DeBh = x.Debh, DeMc = x.Demc, SrcClBh = x.SrcClBh, ClBh = x.ClBh, ClMc = x.ClMc, ClDw = x.ClDw, ClDj = x.ClDj }).ToList();
        }

        public IEnumerable<DjHs> BuildDjHses(IEnumerable<HsRule> rules)
        {
            // The rule's ClBh becomes DjDebh and its Value becomes Djxs.
            return rules.Select(x => new DjHs { Debh = x.Debh, DjDebh = x.ClBh, Djxs = x.Value }).ToList();
        }

        public IEnumerable<ReplaceZc> BuildZcHses(IEnumerable<HsRule> rules)
        {
            // Complements BuildAddDes: only rules with a non-empty SrcClBh are kept here.
            return rules.Where(x => !string.IsNullOrEmpty(x.SrcClBh)).Select(x => new ReplaceZc { DeBh = x.Debh, SrcClBh = x.SrcClBh, SrcClMc = x.SrcClMc, ClBh = x.ClBh, ClMc = x.ClMc, ClDw = x.ClDw, ClDj = x.ClDj }).ToList();
        }

        public IEnumerable<AddDe> BuildAddDes(IEnumerable<HsRule> rules)
        {
            // Only rules with a null or empty SrcClBh are kept, so no rule appears in both
            // results.
            return rules.Where(x => string.IsNullOrEmpty(x.SrcClBh)).Select(x => new AddDe { Qdbh = x.Qdbh, DeBh = x.Debh, DeMc = x.Demc, ClBh = x.ClBh }).ToList();
        }
    }

    /// <summary>
    /// 清单选择
    /// </summary>
    public class DefaultQdSelector : IQdSelector
    {
    }

    /// <summary>
    /// 清单组成
    /// </summary>
    public class DefaultQdComposer : IQdComposer
    {
    }

    /// <summary>
    /// The components of a bill item are the rations its guide lists for its nine-digit code
    /// (RationStore), in the library's order: each a 定额 component of the system's data, at the
    /// ration's price and unit.
    /// </summary>
    public class DefaultQdCalculator : IQdCalculator
    {
        private readonly IRationStore _rations;

        public DefaultQdCalculator(IRationStore rations)
        {
            _rations = rations;
        }

        /// <summary>
        /// The result depends on qdybh, which selects the rations, and qdbh, which is stamped as
        /// Tzjbr_Code. Ids run 1, 2, 3 in store order, and no rations gives an empty list. DJ is
        /// written with the invariant culture, so 12.5 always reads "12.5".
        /// </summary>
        public IList<QdComponent> Calculate(string text, string qdbh, string qdybh, string qdmc, string qddw, string qdtz,
            double unitPriceThreshold, double unitPriceThreshold2)
        {
            var list = new List<QdComponent>();
            int id = 0;
            foreach (var ration in _rations.GetRations(qdybh))
            {
                list.Add(new QdComponent
                {
                    Id = ++id,
                    Name = ration.MC,
                    Ration = ration,
                    BH = ration.BH,
                    LB = "1",
                    DataSource = "系统",
                    Tzjbr_Code = qdbh,
                    DWMC = ration.DW,
                    DJ = ration.DJ.ToString(CultureInfo.InvariantCulture),
                    GCLDWXS = "1",
                });
            }
            return list;
        }

        public IList<QdComponent> Analyze(string text, string qdbh, string qdybh, string qdmc, string qddw, string qdtz,
            double unitPriceThreshold, double unitPriceThreshold2)
        {
            // Gives exactly what Calculate gives for the same arguments.
            return Calculate(text, qdbh, qdybh, qdmc, qddw, qdtz, unitPriceThreshold, unitPriceThreshold2);
        }
    }

    /// <summary>
    /// 写到调试输出的日志
    /// </summary>
    public class DebugLogger : IQdLogger
    {
        public void Log(string message)
        {
            // Debug.WriteLine is compiled only when DEBUG is defined, so all three levels produce
            // the same output and none of them writes in other builds.
            Debug.WriteLine(message);
        }

        public void Info(string message)
        {
            Debug.WriteLine(message);
        }

        public void Error(string message)
        {
            Debug.WriteLine(message);
        }
    }

    /// <summary>
    /// 清单参数分析：the ration the rules chose comes first among the components.
    /// </summary>
    public class ListingPropertyAnalyser : IQdAnalyser
    {
        private readonly IListingPropertyStore _properties;

        public ListingPropertyAnalyser(IListingPropertyStore properties)
        {
            _properties = properties;
        }

        public IEnumerable<QdComponent> Analyze(string qdybh, List<QdComponent> components, Ration ration)
        {
            // A null ration returns null rather than the components, so callers must handle null.
            if (ration == null)
                return null;
            // OrderBy is stable, so matching components move ahead in their original order and the
            // rest follow. For example, components A, B, C with ration B give B, A, C; components
            // without a Ration go to the back.
            return components.OrderBy(x => x.Ration != null && x.Ration.BH == ration.BH ? 0 : 1).ToList();
        }
    }

    public enum RustValueType
    {
        Null,
        Bool,
        Number,
        String,
    }

    /// <summary>
    /// A value of the parameter expressions: nothing, a truth, a number or a text.
    /// </summary>
    public struct RustValue
    {
        /// <summary>
        /// The constructors shown store only null, bool, string or double, and Type reports
        /// anything else as Number.
        /// </summary>
        private readonly object _value;

        private RustValue(object value)
        {
            _value = value;
        }

        public RustValueType Type
        {
            get
            {
                if (_value == null) return RustValueType.Null;
                if (_value is bool) return RustValueType.Bool;
                if (_value is string) return RustValueType.String;
                return RustValueType.Number;
            }
        }

        public static RustValue FromObject(object value)
        {
            if (value == null || value is bool || value is string)
                return new RustValue(value);
            return new RustValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
        }

        public static RustValue FromString(string value)
        {
            // A null string gives Type Null.
            return new RustValue(value);
        }

        /// <summary>
        /// A value from its text: a number when it reads as one, else the text.
        /// </summary>
        public static RustValue FromObjectString(object value)
        {
            if (value == null)
                return new RustValue(null);
            // Bools become "True" or "False" here, which do not parse as numbers, so they end up
            // as String values.
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            double number;
            // NumberStyles.Float accepts signs, decimals and exponents but not group separators.
            // "1e3" becomes 1000, while "1,000" stays text.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? new RustValue(number) : new RustValue(text);
        }

        public bool AsBool()
        {
            // Only a stored bool can give true; the text "true" gives false.
            return _value is bool ? (bool)_value : false;
        }

        public double AsDouble()
        {
            if (_value is double) return (double)_value;
            double number;
            // Null, bools and text that is not a number all give 0. A numeric string such as "2.5"
            // gives 2.5.
            return double.TryParse(Convert.ToString(_value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0;
        }

        public string AsString()
        {
            return _value == null ? "" : Convert.ToString(_value, CultureInfo.InvariantCulture);
        }

        public static RustValue operator *(RustValue a, RustValue b)
        {
            // The result is always Number. "2" times 3 gives 6, and text that is not a number
            // counts as 0.
            return new RustValue(a.AsDouble() * b.AsDouble());
        }

        public override string ToString()
        {
            return AsString();
        }
    }

    /// <summary>
    /// A JSON object read by name; a name it lacks reads as null.
    /// </summary>
    public class JsonObject : Dictionary<string, object>
    {
        /// <summary>
        /// The new indexer applies only through a JsonObject reference; through a Dictionary
        /// reference a missing key still throws KeyNotFoundException.
        /// </summary>
        public new object this[string key]
        {
            get { object value; return TryGetValue(key, out value) ? value : null; }
            set { base[key] = value; }
        }
    }

    /// <summary>
    /// JSON text to and from objects (Newtonsoft.Json).
    /// </summary>
    public static class JsonApi
    {
        public static JsonObject ParseJson(string json)
        {
            var result = new JsonObject();
            // JObject.Parse throws unless the text is a JSON object. Scalars keep their
            // JValue.Value (string, long, double, bool or null), and nested objects and arrays are
            // stored as their JSON text.
            foreach (var property in JObject.Parse(json).Properties())
                result[property.Name] = property.Value is JValue ? ((JValue)property.Value).Value : property.Value.ToString();
            return result;
        }

        public static string ToJson(object value)
        {
            // Uses Json.NET's default settings.
            return JsonConvert.SerializeObject(value);
        }
    }

    /// <summary>
    /// 清单的特征项：名称及编码名
    /// </summary>
    public class QdFeature
    {
        public string Name { get; set; }

        public string CodeName { get; set; }
    }

    /// <summary>
    /// 一条清单：编码（Tzjbr_Code）、名称、单位、特征文本及特征项
    /// </summary>
    public class QdInfo
    {
        public string Tzjbr_Code { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }

        public string Tz { get; set; }

        public List<QdFeature> Features { get; set; }
    }

    /// <summary>
    /// 当前清单：原清单（SourceQd）、目标清单（TargetQd）及分析得到的部件
    /// </summary>
    public class QdPair
    {
        public QdInfo SourceQd { get; set; }

        public QdInfo TargetQd { get; set; }

        public List<QdComponent> Components { get; set; }

        /// <summary>
        /// 已应用的部件
        /// </summary>
        public QdComponent RecommendedQd { get; set; }
    }

    /// <summary>
    /// 换算项的显示方式
    /// </summary>
    public enum HsDisplayType
    {
        可见,
        不可见,
    }

    /// <summary>
    /// 换算项的位置：Seq 1 为主材
    /// </summary>
    public class HsCoOrdinate
    {
        public int Seq { get; set; }
    }
}
