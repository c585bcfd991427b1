/*
 * Defines a nested data model. A QdTzZyItem with BH and MC owns ZjItem entries, and each ZjItem
 * lists TzMatchItem name-match pairs and DeItem records. A DeItem can in turn list ZcProp entries.
 * QdTzZyHelper loads this model from an XElement: the XmlConfigHelper base processes the element
 * first, then QdTzZyItems is built from the same element through SPObject.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using QDCommon;

namespace RaldaZa.QD2013.QDCommon
{
    public class QdTzZyHelper : XmlConfigHelper<QdTzZyItem>
    {
        public List<QdTzZyItem> QdTzZyItems { get; set; }

        /// <summary>
        /// Each call replaces QdTzZyItems with a newly built list, and the base load always runs
        /// before it.
        /// </summary>
        public override void Load(XElement element)
        {
            base.Load(element);
           QdTzZyItems=SPObject<List<QdTzZyItem>>.From(element);
        }
    }

    public class QdTzZyItem
    {
        public string BH { get; set; }

        public string MC { get; set; }

        public List<ZjItem> ZjItems { get; set; }  
    }

    public class ZjItem
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public List<TzMatchItem> TzMatchItems { get; set; }

        public List<DeItem> DeItems { get; set; }
    }


    public class TzMatchItem
    {
        public string Name { get; set; }

        public string Match { get; set; }
    }

    public class DeItem
    {
        public string BH { get; set; }

        public string Match { get; set; }

        public bool IsDefaultZc { get; set; }

        public List<ZcProp> ZcProps { get; set; }

        /// <summary>定额的库内 ID、所属清单号、单位、分组号、工日、取费模板、换算式、说明、Guid、序号</summary>
        public long ID { get; set; }
        public string qdh { get; set; }
        public string dw { get; set; }
        public int gno { get; set; }
        public string dgmins { get; set; }
        public string qkmbId { get; set; }
        public string reformula { get; set; }
        public string memo { get; set; }
        public string Guid { get; set; }
        public int idCount { get; set; }

        /// <summary>建立、修改时间</summary>
        public DeItemTime cdate { get; set; } = new DeItemTime();
        public DeItemTime mdate { get; set; } = new DeItemTime();

        /// <summary>填报时间、反馈回来时间</summary>
        public string txTime { get; set; }
        public string sfTime { get; set; }
    }

    /// <summary>
    /// 时间戳（自 1970-01-01 UTC 起的秒数）
    /// </summary>
    public class DeItemTime
    {
        public long TimeStamp { get; set; }
    }

    public class ZcProp
    {
        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>主材名称、定义、默认值、备注、执行值、编码、工程类型、排序</summary>
        public string MC { get; set; }
        public string define { get; set; }
        public string Default { get; set; }
        public string memo { get; set; }
        public string RefCode { get; set; }
        public string zcid { get; set; }
        public string gcType { get; set; }
        public int Orders { get; set; }

        /// <summary>主材的记录、默认记录</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ZcPropMemento memento { get; } = new ZcPropMemento();
        [System.Xml.Serialization.XmlIgnore]
        public ZcPropMemento DefaultMemento { get; } = new ZcPropMemento();
    }

    public class ZcPropMemento
    {
        public Model.IMemento Value { get; set; }
    }
}
