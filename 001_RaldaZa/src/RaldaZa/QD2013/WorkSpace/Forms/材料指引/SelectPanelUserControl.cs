using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// The panel that holds 材料指引窗口's 工料机 lists.
    /// </summary>
    public class SelectPanelUserControl : UserControl
    {
    }
}
