using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// 标记控件：工程量窗体把它放进工具栏（ToolStripControlHost）中显示。
    /// </summary>
    public class MarkControl : UserControl
    {
    }
}
