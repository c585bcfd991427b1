/*
 * BandNode list whose NewItem builds a node for an element under Owner, without adding it to the
 * list; Owner must be set before NewItem is called.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public sealed class BandNodeList : List<BandNode>
    {
        internal BandNode Owner
        {
            get;
            set;
        }

        public BandNode NewItem(Element element)
        {
            return new BandNode(this.Owner.Owner, element)
            {
                Owner = this.Owner
            };
        }
    }

}
