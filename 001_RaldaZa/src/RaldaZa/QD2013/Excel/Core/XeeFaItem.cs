/*
 * Settings objects for a 方案. XeeFaItem holds the catalog id and owns an option set, a numbering
 * rule and a header set, each created together with the item. XeeHeaderSet answers membership by
 * exact match on Headers, and MatchItemList filters its items lazily.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Excel.Core
{
    /// <summary>
    /// 方案: the catalog it starts from, its options and its numbering rule.
    /// </summary>
    public class XeeFaItem
    {
        public string CatalogId { get; set; }
        public XeeFaOption Option { get; set; } = new XeeFaOption();
        public XeeNumberRule NumberRule { get; set; } = new XeeNumberRule();
        /// <summary>回写时修改的栏位</summary>
        public XeeHeaderSet WriteBackHasModify { get; set; } = new XeeHeaderSet();
    }

    public class XeeHeaderSet
    {
        public List<string> Headers { get; } = new List<string>();

        public bool IncludeHeader(string name)
        {
            // List.Contains compares strings ordinally, so a name that differs only in case is not
            // included.
            return Headers.Contains(name);
        }
    }

    public class XeeFaOption
    {
        /// <summary>回写栏位</summary>
        public MatchItemList WriteBackFields { get; set; } = new MatchItemList();
        public bool Fapb { get; set; }
        public bool Fapc { get; set; }
        public SityMode EleCodeRule { get; set; }
    }

    public class XeeNumberRule
    {
        /// <summary>是否按序号识别</summary>
        public bool Identify { get; set; }
        public NumberRuleMode Mode { get; set; }
    }

    public class MatchItemList : List<MatchItem>
    {
        public IEnumerable<MatchItem> FindItemsByAll(Func<MatchItem, bool> predicate)
        {
            return this.Where(predicate);
        }
    }
}
