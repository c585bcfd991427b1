using System.Windows.Forms;
using DevExpress.XtraTab;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Wraps a page container. AddPage adds a new page with the text and tag to the container;
    /// SetPageVisible does nothing here, so subclasses supply it.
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
            var page = new TPage { Text = text, Tag = tag };
            PageControl.Controls.Add(page);
            return page;
        }
    }
 
}
