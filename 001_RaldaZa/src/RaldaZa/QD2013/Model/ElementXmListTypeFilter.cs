using System.Linq;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    public class ElementXmListTypeFilter : ElementFilter
    {
        private readonly XmListType _analzeElementXmListTyep;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ElementXmListTypeFilter(XmListType analzeElementXmListTyep) : base()
        {
            _analzeElementXmListTyep = analzeElementXmListTyep;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool PassesFilter(Element element)
        {
            var xmListElement = element as XmListElement;
            if (xmListElement != null)
            {
                // Elements with Xmno 2 pass whatever their type. Anything that is not an
                // XmListElement, including null, is rejected.
                return xmListElement.Xmno == 2 || xmListElement.XmListType == _analzeElementXmListTyep;
            }
            return false;
        }

        // The index analysis's form (QdAnalzeHelper.AnalzeElement): the catalog's code or list type and the
        // levels of bill items it passes.
        private readonly string _code;
        private readonly int[] _levels = new int[0];

        public ElementXmListTypeFilter(string code, int level)
        {
            _code = code;
            _levels = new[] { level };
        }

        public ElementXmListTypeFilter(XmListType listType, int level)
            : this(listType)
        {
            _levels = new[] { level };
        }

        public ElementXmListTypeFilter(XmListType listType, int level, int level2)
            : this(listType)
        {
            _levels = new[] { level, level2 };
        }

        public ElementXmListTypeFilter(XmListType listType, string code, int level, int level2)
            : this(listType)
        {
            _code = code;
            _levels = new[] { level, level2 };
        }

        /// <summary>The option's flag (XmFilterItemFlag) the filter was made for.</summary>
        public int FlagTag { get; set; }

        /// <summary>
        /// Whether an element the analysis item gathered passes: with a code, one standing in the catalog of that
        /// code; else one of the list type (PassesFilter). Level 0 passes any element.
        /// </summary>
        public bool IsMatched(Analyze.QdAnalzeItem item)
        {
            if (item == null)
                return false;
            if (_levels.Contains(0))
                return true;
            return item.Items.OfType<Element>().Any(e =>
            {
                if (_code != null)
                {
                    GcCatalog catalog = e as GcCatalog ?? e.AnalzeCatalog;
                    if (catalog != null && catalog.Code == _code)
                        return true;
                }
                return PassesFilter(e);
            });
        }
    }
}
