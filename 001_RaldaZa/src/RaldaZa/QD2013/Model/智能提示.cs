using System.Windows.Forms;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A prompt the model shows the user (DePubHsLog.Excute: a conversion's lines are gone).
    /// </summary>
    public class 智能提示
    {
        private readonly string _message;

        public 智能提示(string message)
        {
            _message = message;
        }

        public void Show()
        {
            MessageBox.Show(_message, "提示");
        }
    }
}
