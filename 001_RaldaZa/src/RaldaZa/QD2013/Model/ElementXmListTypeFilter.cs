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
    }
}
