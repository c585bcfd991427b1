using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A client-supplied (甲供) price list of a sub-project (Fxgc.Jgrg, Fxgc.Jgzz): its material lines.
    /// </summary>
    public class JgPriceList
    {
        public ElementList<ClItem> List { get; } = new ElementList<ClItem>();
    }

    /// <summary>
    /// The client-supplied (甲供) price lists of one kind, by group (Fxgc.Jgcl, Fxgc.Jgjx).
    /// </summary>
    public class JgPriceLists
    {
        public List<JgPriceList> ListAll { get; } = new List<JgPriceList>();
    }

    /// <summary>
    /// A control-price (控制价) fee row a bound 造价汇总 table keeps: its fee code (ID) and name.
    /// </summary>
    public class KzjModel
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }
}
