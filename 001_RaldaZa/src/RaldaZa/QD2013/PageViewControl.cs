using System.Windows.Forms;
using DevExpress.XtraTab;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Wraps a page container. AddPage returns null and SetPageVisible does nothing here, so
    /// subclasses supply the real behaviour.
    /// </summary>
    public abstract class PageViewControl<TPage, TPageCntrol>
        where TPage : Control,new()
        where TPageCntrol : Control,new()
    {
        public TPageCntrol PageControl;
        public PageViewControl(TPageCntrol control)
        {
            PageControl = control;
        }

        public virtual void SetPageVisible(TPage page,bool visible)
        {
            
        }

        public virtual TPage AddPage(string text, object tag)
        {
            return null;
        }
    }
 
}
