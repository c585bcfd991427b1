using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.材料指引
{
    /// <summary>
    /// A group of 材料指引's guide data: a parent item (its Bh names the group) and the items (bill items,
    /// rations) listed under it.
    /// </summary>
    public class GuideDataModel
    {
        public GuideDataModel()
        {
            this.DeList = new List<XmItem>();
        }

        public XmItem Parent { get; set; }

        public List<XmItem> DeList { get; set; }

        public string Text { get; set; }
    }
}
