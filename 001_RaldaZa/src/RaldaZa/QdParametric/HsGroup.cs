/*
 * Pairs a group display name with the HsBase sequence it holds, both fixed at construction. The
 * constants are the Name values the item classes return; KdHs, THs and ReplaceZc use three of
 * them.
 */
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    public class HsGroup
    {
        public const string THS = "砼换算";
        public const string DJHS = "叠加换算";
        public const string KDHS = "肯定换算";
        public const string THZC = "替换主材";
        public const string XZZC = "新增主材";

        private readonly string name;
        private readonly IEnumerable<HsBase> hsList;

        public HsGroup(string name, IEnumerable<HsBase> hs)
        {
            this.name = name;
            this.hsList = hs;
        }

        public string Name { get { return this.name; } }
        public IEnumerable<HsBase> HsItems { get { return this.hsList; } }
    }
}
