/*
 * A panel that raises one event each time it becomes visible and another whenever ReloadData is
 * called, so the view inside can prepare or refill itself.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    /// <summary>
    /// 本地工程数据的视图容器：显示前与重新加载时告诉其中的视图。
    /// </summary>
    public class ListDataViewControl : Panel
    {
        public event EventHandler prepShowWinowEvent;

        public event EventHandler reloadDataEvent;

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Fires only on becoming visible, not on hiding; with no subscriber nothing happens.
            if (this.Visible && prepShowWinowEvent != null)
                prepShowWinowEvent(this, EventArgs.Empty);
        }

        /// <summary>Asks the view inside for its data again.</summary>
        public void ReloadData()
        {
            if (reloadDataEvent != null)
                reloadDataEvent(this, EventArgs.Empty);
        }
    }
}
