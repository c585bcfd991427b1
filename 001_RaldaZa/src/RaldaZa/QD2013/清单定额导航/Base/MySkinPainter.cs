/*
 * A SkinTabPainter for an XtraTab control that only calls the base constructor.
 */
using DevExpress.XtraTab;
using DevExpress.XtraTab.Drawing;

namespace RaldaZa.QD2013.清单定额导航.Base
{
    public class MySkinPainter : SkinTabPainter
    {
        public MySkinPainter(IXtraTab tabControl) : base(tabControl)
        {
        }
    }
}
