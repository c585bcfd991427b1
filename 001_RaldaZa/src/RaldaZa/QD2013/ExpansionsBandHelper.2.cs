/*
 * Holds the state of a generic helper: a list of band controls, a list of pages and their page
 * view control, a document workspace, a caption, a selected key, a page index, an initialized flag
 * and a left padding.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The new() constraints let pages and page controls be built with no arguments, and
    /// TViewExpansion only has to implement IViewExpansion.
    /// </summary>
    public class ExpansionsBandHelper<TPage, TPageCntrol, TViewExpansion>
        where TPageCntrol : Control, new()
         where TViewExpansion : IViewExpansion
        where TPage : Control, new()
    {
        #region fields

        List<Control> bandControls = new List<Control>();

        List<TPage> pages = new List<TPage>();
        PageViewControl<TPage, TPageCntrol> pageViewControl;
        IDocumentWorkspace workspace;
        string caption;
        string selectedKey = null;
        int pageIndex;
        private bool initialized = false;

        #endregion fields

        #region props

        /// <summary>
        /// 左边距
        /// </summary>
        public int LefPad
        {
            get;

            set;
        }
        #endregion

    }
}
