/*
 * Generic base pairing a page type and a page-control type, both constructible; each instance
 * creates its own PageControl.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013
{
    public abstract class PageViewControl<TPage, TPageCntrol>
        where TPage : Control, new()
        where TPageCntrol : Control, new()
    {
        public TPageCntrol PageControl = new TPageCntrol();
    }
}
