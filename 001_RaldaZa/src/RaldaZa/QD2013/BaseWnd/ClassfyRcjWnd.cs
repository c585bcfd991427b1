using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseWnd
{
    /// <summary>
    /// 分类人材机: the window that shows the project's labour, material and machine lines by
    /// class; the centralized-pricing save shows its change notes over it.
    /// </summary>
    public class ClassfyRcjWnd : Form
    {
        public ClassfyRcjWnd()
        {
            Text = "分类人材机";
        }
    }
}
