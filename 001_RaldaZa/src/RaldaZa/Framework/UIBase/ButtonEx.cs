using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// The framework's push button. The dialogs that place it (AutoSetZyclSbForm and others) set only
    /// the ordinary Button members on it, so it adds nothing to Button.
    /// </summary>
    public class ButtonEx : Button
    {
    }
}
