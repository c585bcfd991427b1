using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseWnd
{
    /// <summary>
    /// 计价配置界面: the panel of a centralized-pricing workspace that holds its pricing settings.
    /// </summary>
    public class JjConfigWnd : UserControl
    {
        public JjConfigWnd()
        {
            Name = "JjConfigWnd";
        }
    }
}
