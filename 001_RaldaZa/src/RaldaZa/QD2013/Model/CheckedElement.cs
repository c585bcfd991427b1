using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// An item of a list as offered for copying (CopyProjectDataForm): its name, whether it is ticked, its children,
    /// and its marks.
    /// </summary>
    public class CheckedElement : Element
    {
        public CheckedElement(XmItem item)
        {
            this.Item = item;
            this.Name = item.MC;
            this.List = item.XmItems == null ? new List<CheckedElement>() : item.XmItems.Where(child => child != null).Select(child => new CheckedElement(child)).ToList();
        }

        /// <summary> The item offered. </summary>
        public XmItem Item { get; private set; }

        public bool IsChecked { get; set; }

        public List<CheckedElement> List { get; private set; }

        /// <summary> Whether the item is linked to the 计算式 of another (cleared before a copy). </summary>
        public bool IsDjIjsRellateElement { get; set; }

        /// <summary> Whether the item is linked to the 审计 of another (cleared before a copy). </summary>
        public bool IsDjSjsRellateElement { get; set; }

        /// <summary> Whether the item has a quantity (工程量) of its own. </summary>
        public bool IsGcdlElement
        {
            get { return Item.SL != 0; }
        }
    }
}
