using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A grid project's work item (工程): the region it lies in (Xzq, 一区/二区/三区), its work kind (Gclx: 0 10kV线路, 1
    /// 配电, 2 低压, 3 变压器, 4/5 计量, 6 other, -1 none) and its bill items. The automatic conversion's form reads them when
    /// an item of the kind is edited; a project of this program holds none.
    /// </summary>
    public class GcItem : XmItem
    {
        public string Xzq { get; set; }

        public int Gclx { get; set; } = -1;

        public List<XmItem> QdItems { get; } = new List<XmItem>();

        /// <summary>The unit project (单位工程) the item lies in; null when none.</summary>
        public Dwgc GetDw()
        {
            return this.Dwgc;
        }
    }
}
