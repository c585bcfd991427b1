using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The XML view of a project row (工程项目) or a 分项工程 that the batch ration replacement lists: the element
    /// carries the object it stands for and shows its columns (名称, 单位, 单价, 选中) as properties.
    /// </summary>
    public class XmItemElement : XElement
    {
        public XmItemElement(XmItem xm)
            : base("XmItem", new XAttribute("ItemType", xm.ItemType ?? ""), new XAttribute("BH", xm.BH ?? ""))
        {
            this.AddAnnotation(xm);
        }

        public XmItemElement(Fxgc fxgc)
            : base("Fxgc", new XAttribute("ItemType", 1), new XAttribute("MC", fxgc.ItemName ?? ""))
        {
            this.AddAnnotation(fxgc);
        }

        public XmItem XmItem { get { return this.Annotation<XmItem>(); } }

        public XElement Element { get { return this; } }

        public string TreeListColumn1 { get { return this.XmItem != null ? this.XmItem.MC : this.Annotation<Fxgc>().ItemName; } }

        public string FillUdf { get { return this.XmItem == null ? "" : this.XmItem.DW; } set { } }

        public double TreeListColumn3 { get { return this.XmItem == null ? 0 : this.XmItem.DJ; } }

        public bool Check
        {
            get { return this.XmItem != null && this.XmItem.Check; }
            set { if (this.XmItem != null) this.XmItem.Check = value; }
        }
    }

    public static class XmItemElementExtensions
    {
        /// <summary> 定额项目: a ration row </summary>
        public static bool IsFeeItem(this XElement element)
        {
            var xm = element.Annotation<XmItem>();
            return xm != null && xm.ParentXm != null;
        }

        /// <summary> A ration row that holds rows of its own </summary>
        public static bool IsComplexItem(this XElement element)
        {
            return element.IsFeeItem() && element.Annotation<XmItem>().XmItems.Count > 0;
        }

        /// <summary> A row with no rows under it </summary>
        public static bool IsTerminalItem(this XElement element)
        {
            var xm = element.Annotation<XmItem>();
            return xm != null && xm.XmItems.Count == 0;
        }

        /// <summary> The 分项工程 the element stands for, or the one its row lies in </summary>
        public static Fxgc ToFxgc(this XElement element)
        {
            var xm = element.Annotation<XmItem>();
            return element.Annotation<Fxgc>() ?? (xm == null ? null : xm.ToFyfxGc());
        }

        /// <summary> The catalog's name </summary>
        public static string GetElementName(this GcCatalog catalog)
        {
            return catalog.ItemName;
        }
    }

    /// <summary>
    /// A 分项工程 in the order a catalog lists them (GcCatalog.GetFirstNode/GetNextNode).
    /// </summary>
    public class GcCatalogNode
    {
        public XElement Element { get; set; }

        public GcCatalogNode Next { get; set; }
    }

    public static class NodeIterator
    {
        /// <summary> Calls action on the node and each one after it </summary>
        public static void Traverse(GcCatalogNode node, System.Action<GcCatalogNode> action)
        {
            for (; node != null; node = node.Next)
                action(node);
        }
    }
}
