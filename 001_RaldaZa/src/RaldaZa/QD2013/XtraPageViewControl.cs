/*
 * Adapts the generic PageViewControl to DevExpress XtraTabControl pages. Visibility is set through
 * each page's Visible property, and each added page gets its title as its tooltip.
 */
using System.Windows.Forms;
using DevExpress.XtraTab;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013
{
    public class XtraPageViewControl : PageViewControl<XtraTabPage, XtraTabControl>
    {
        public XtraPageViewControl(XtraTabControl control)
            : base(control)
        {
        }

        public override void SetPageVisible(XtraTabPage page, bool visible)
        {
            page.Visible = visible;
        }

        public override XtraTabPage AddPage(string text, object tag)
        {
            var page= base.AddPage(text, tag);
            page.Tooltip = text;
            return page;
        }
    }

}
