namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// A rule of the sub elements an analysis item looks for (QdAnalzeItem.GetMyRule): its kind of element.
    /// </summary>
    public class MyRuleItem
    {
        public int Type { get; set; }
    }

    /// <summary>
    /// Finds the sub elements of one kind (QdAnalzeHelper.GetSubElements): 0 and EleType.IsContained any element,
    /// 1 a bill item, 2 a line (消耗量), 3 a catalog, 4 a unit project, 5 a sub-item work, 6 a single project,
    /// 10 a bill item with lines.
    /// </summary>
    public class MyFilter
    {
        private readonly int _type;

        private MyFilter(int type)
        {
            _type = type;
        }

        public static MyFilter Create(int type)
        {
            return new MyFilter(type);
        }

        /// <summary>
        /// The element when it is of the filter's kind, else null.
        /// </summary>
        public Element IsMatched(Element element)
        {
            if (element == null)
                return null;
            bool matched;
            switch (_type)
            {
                case 1: matched = element is XmItem; break;
                case 2: matched = element is HLItem; break;
                case 3: matched = element is GcCatalog; break;
                case 4: matched = element is Dwgc; break;
                case 5: matched = element is Fxgc; break;
                case 6: matched = element is Dxgc; break;
                case 10: matched = element is XmItem && ((XmItem)element).HLItems.Count > 0; break;
                default: matched = true; break;
            }
            return matched ? element : null;
        }
    }
}
