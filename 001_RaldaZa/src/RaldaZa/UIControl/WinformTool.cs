using System.Windows.Forms;

namespace RaldaZa.UIControl
{
    public static class WinformTool
    {
        /// <summary>
        /// The tree the sender is or stands in; null when there is none.
        /// </summary>
        public static cxTreeList FindAncestorTreelist(object sender)
        {
            Control control = sender as Control;
            while (control != null && !(control is cxTreeList))
                control = control.Parent;
            return control as cxTreeList;
        }
    }
}
