namespace RaldaZa.QD2013.清单定额导航.我的本地工程数据
{
    using System.Windows.Forms;

    /// <summary>
    /// The tips of a tool strip's buttons.
    /// </summary>
    public class ToolStripToolTip
    {
        public void SetToolTip(ToolStripItem item, string caption)
        {
            item.ToolTipText = caption;
        }
    }
}
