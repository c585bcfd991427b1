using System.Windows.Forms;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 自定义查找面板
    /// </summary>
    public class FindForm : Form
    {
    }
}
