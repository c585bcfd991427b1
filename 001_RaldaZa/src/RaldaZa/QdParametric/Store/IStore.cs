/*
 * Declares the data stores of the parametric listing library and the plain row types they return.
 * Most lookups take a listing code, a ration code or both and return sequences. The coefficient
 * and frequency stores return null rather than zero when nothing is saved, so callers can tell a
 * missing value from a stored zero. The Find methods take the text of an SQL condition instead of
 * typed arguments. RuleParser holds the named parameters that rule expressions share.
 */
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 可重新加载的数据存储
    /// </summary>
    public interface IStore
    {
        /// <summary>
        /// 重新加载
        /// </summary>
        void Reload();
    }

    /// <summary>
    /// 清单对应的定额
    /// </summary>
    public interface IRationStore : IStore
    {
        IEnumerable<Ration> GetRations(string qdybh);

        /// <summary>
        /// Takes the full listing code, while GetRations looks up by qdybh; the SQLite store keys
        /// rows by the first nine characters of qdbh, so a ration inserted for 010101001001 is
        /// found by GetRations("010101001").
        /// </summary>
        void Insert(string qdbh, string debh, Ration ration);
    }

    /// <summary>
    /// 清单参数（特征项）
    /// </summary>
    public interface IListingPropertyStore : IStore
    {
        IEnumerable<ListingProperty> GetProperties(string qdybh);

        /// <summary>
        /// 按 SQL 条件查找
        /// </summary>
        IEnumerable<ListingProperty> Find(string sqlConditions);
    }

    /// <summary>
    /// 清单的工作内容
    /// </summary>
    public interface IWorkContentStore
    {
        IEnumerable<WorkContent> GetWorkContents(string qdybh);
    }

    /// <summary>
    /// 其他工作内容
    /// </summary>
    public interface IOtherWorkContentStore : IStore
    {
    }

    /// <summary>
    /// 工程量系数，null 表示未保存
    /// </summary>
    public interface IGclXsStore
    {
        /// <summary>
        /// Null means no row was saved; a saved coefficient of 0 comes back as 0, not null.
        /// </summary>
        double? GetGclXs(string qdybh, string debh);
    }

    /// <summary>
    /// 主材使用频率，null 表示未保存
    /// </summary>
    public interface IZcFreqStore
    {
        /// <summary>
        /// Keyed by the full listing code (qdbh), unlike GetGclXs, which takes qdybh; the SQLite
        /// store sums Sl over every matching row.
        /// </summary>
        double? GetZcFreq(string qdbh, string debh);

        /// <summary>
        /// 全部主材使用次数
        /// </summary>
        IEnumerable<ZcFreq> Frequencies { get; }
    }

    /// <summary>
    /// 定额属性
    /// </summary>
    public interface IRationPropertyStore
    {
        IEnumerable<RationProperty> Find(string debh);
    }

    /// <summary>
    /// 清单参数项：名称、值及参数表达式
    /// </summary>
    public class ListingProperty
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string Exp { get; set; }
    }

    /// <summary>
    /// 工作内容
    /// </summary>
    public class WorkContent
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// 定额属性
    /// </summary>
    public class RationProperty
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// 定额过滤规则：按清单（QdybhKey）和工作内容（WC）存放的条件表达式
    /// </summary>
    public interface IRationRuleStore : IStore
    {
        /// <summary>
        /// 规则表达式共用的参数
        /// </summary>
        RuleParser Parser { get; }

        /// <summary>
        /// 按 SQL 条件查找规则
        /// </summary>
        IEnumerable<RationRule> Find(string sqlConditions);
    }

    /// <summary>
    /// 换算规则：砼换算（THs）、叠加换算（DjHs）、替换主材（ReplaceZc）及特征材料
    /// </summary>
    public interface IHsStore : IStore
    {
        IEnumerable<HsRule> THsList { get; }

        IEnumerable<HsRule> DjHsList { get; }

        IEnumerable<HsRule> ReplaceZcHsList { get; }

        IEnumerable<Cl> TzclList { get; }
    }

    /// <summary>
    /// 定额过滤规则
    /// </summary>
    public class RationRule
    {
        /// <summary>
        /// Holds the same kind of nine-character listing key as the QdybhKey column of the listing
        /// properties.
        /// </summary>
        public string QdybhKey { get; set; }

        public string WC { get; set; }

        public string Content { get; set; }
    }

    /// <summary>
    /// 规则表达式的参数（名称 → 值）
    /// </summary>
    public class RuleParser
    {
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();

        /// <summary>
        /// Returns the live dictionary rather than a copy, so callers can add or remove entries
        /// directly as well as through the methods below.
        /// </summary>
        public IDictionary<string, string> Parameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// Names are unique: setting a name again overwrites its earlier value instead of adding a
        /// second entry.
        /// </summary>
        public void SetParameter(string name, string value)
        {
            _parameters[name] = value;
        }

        public void ClearPraramter()
        {
            // Empties every parameter; since a rule store hands out one parser, all callers
            // holding the same store see it cleared.
            _parameters.Clear();
        }
    }

    /// <summary>
    /// 一条换算规则：适用的清单（Qdbh，"Common" 为全部）、定额、原材料、条件表达式及其结果值
    /// </summary>
    public class HsRule
    {
        public string Qdbh { get; set; }

        public string Debh { get; set; }

        public string Demc { get; set; }

        public string SrcClBh { get; set; }

        public string SrcClMc { get; set; }

        public string ClBh { get; set; }

        public string ClMc { get; set; }

        public string ClDw { get; set; }

        public double ClDj { get; set; }

        /// <summary>
        /// 条件表达式；空为总是适用
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 系数（叠加换算）
        /// </summary>
        public double Value { get; set; }
    }

    /// <summary>
    /// 主材的使用次数
    /// </summary>
    public class ZcFreq
    {
        public string Qdbh { get; set; }

        public string Debh { get; set; }

        public string SrcBh { get; set; }

        /// <summary>
        /// Summed per listing and ration by the SQLite store, so two rows with Sl 2 and 3 for the
        /// same pair give a frequency of 5.
        /// </summary>
        public double Sl { get; set; }
    }
}
