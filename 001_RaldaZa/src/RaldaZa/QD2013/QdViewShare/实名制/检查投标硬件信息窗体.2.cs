/*
 * Fields of a WinForms dialog that shows a message label and a hardware list box, offers two radio
 * buttons in a group box, and keeps a CheckRet result.
 */
namespace RaldaZa.QD2013.QdViewShare.实名制
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class 检查投标硬件信息窗体 : Form
    {
        /// <summary>
        /// Starts as CheckRet.None, the enum's zero value, because it has no initializer.
        /// </summary>
        private CheckRet ret;
        private IContainer components;
        private Button btnOK;
        private Label lblMessage;
        private ListBox lstHardware;
        private GroupBox grpOption;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
    }
}
