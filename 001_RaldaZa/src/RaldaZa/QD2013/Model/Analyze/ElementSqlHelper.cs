using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// What the index analysis asks of an element of the project.
    /// </summary>
    public static class ElementSqlHelper
    {
        /// <summary>
        /// The analysis type of the element: a bill item Qdxm, a line (消耗量) HLProject, a sub-item work Fxgc, a
        /// unit project DWGC; any other its own analysis type (None when it has none).
        /// </summary>
        public static AnalzeElementType GetAnalzeType(Element element)
        {
            if (element is XmItem)
                return AnalzeElementType.Qdxm;
            if (element is HLItem)
                return AnalzeElementType.HLProject;
            if (element is Fxgc)
                return AnalzeElementType.Fxgc;
            if (element is Dwgc)
                return AnalzeElementType.DWGC;
            var analzed = element as IAnalzeElement;
            return analzed == null ? AnalzeElementType.None : analzed.GetAnalzeElementType();
        }

        /// <summary>
        /// Whether the element has elements under it (a catalog's bill items, a bill item's lines).
        /// </summary>
        public static bool HaveChildList(Element element)
        {
            return element != null && element.GetXmList(null).Any();
        }

        /// <summary>
        /// Whether the element's entries come from the user's own index database: the program keeps none.
        /// </summary>
        public static bool IsZbUsingCustomDb(Element element)
        {
            return false;
        }

        /// <summary>
        /// Whether the element's library prices both by composition and by index (组价并存): none does here.
        /// </summary>
        public static bool IsGjbcAndZj(Element element)
        {
            return false;
        }

        /// <summary>
        /// The elements under the element (GetXmList in the catalog it was analysed in).
        /// </summary>
        public static List<Element> GetXmListOf(Element element)
        {
            return element == null ? new List<Element>() : element.GetXmList(element.AnalzeCatalog).ToList();
        }

        /// <summary>
        /// Marks a bill item priced from a template entry as supplementarily quoted (补充报价): its custom-analysis mark.
        /// </summary>
        public static void SetBjqk(Element element)
        {
            var analzed = element as IAnalzeElement;
            if (analzed != null)
                analzed.IsCustomAnalze = true;
        }
    }
}
