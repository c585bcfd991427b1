using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseWnd
{
    /// <summary>
    /// 集中组价核查界面: the window a centralized-pricing workspace shows its bill items in for
    /// review; the 集中组价 commands work only in a workspace that hosts it.
    /// </summary>
    public class JJRWNW : Form
    {
        public JJRWNW()
        {
            Text = "集中组价核查";
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
        }
    }
}
