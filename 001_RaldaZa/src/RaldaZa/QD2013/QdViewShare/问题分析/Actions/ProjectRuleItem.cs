using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// A project rule kept under a rule code (规则编码): the price type (计价类型) it gives the projects it matches
    /// (projects of its kind of file, every project when it names none).
    /// </summary>
    public class ProjectRuleItem
    {
        private static readonly Dictionary<string, List<ExFeeType>> rules = new Dictionary<string, List<ExFeeType>>();

        /// <summary> 计价类型 </summary>
        public string Jjlx { get; set; }

        /// <summary> 文件类型 of the projects the rule is for; empty for all </summary>
        public string FileType { get; set; }

        /// <summary>
        /// The fee types kept under a rule code (a new empty list when none are kept).
        /// </summary>
        public static List<ExFeeType> Get(string code)
        {
            List<ExFeeType> list;
            if (code == null || !rules.TryGetValue(code, out list))
                return new List<ExFeeType>();
            return new List<ExFeeType>(list);
        }

        /// <summary>
        /// Keeps a fee type under a rule code.
        /// </summary>
        public static void Add(string code, ExFeeType type)
        {
            List<ExFeeType> list;
            if (!rules.TryGetValue(code, out list))
                rules[code] = list = new List<ExFeeType>();
            list.Add(type);
        }

        public RuleMatchingType Matching(Document document, object arg)
        {
            if (string.IsNullOrEmpty(FileType))
                return RuleMatchingType.Matching;
            return document != null && document.Info != null && document.Info.FileType == FileType ? RuleMatchingType.Matching : RuleMatchingType.NotMatching;
        }
    }
}
