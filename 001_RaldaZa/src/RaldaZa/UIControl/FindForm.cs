using System.Windows.Forms;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 自定义查找面板: the form a <see cref="cxTreeList"/> searches its nodes with.
    /// </summary>
    public class FindForm : Form
    {
    }
}
