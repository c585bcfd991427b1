/*
 * Declares a confirmation form with a title, a message, four buttons, a countdown label and a
 * Windows Forms timer, and lets callers attach a parameterless save-as callback.
 */
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    using RaldaZa.Framework;
    using RaldaZa.Framework.UIBase;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class AdjustConfirmForm : Form
    {
        /// <summary>
        /// Readonly, so the text is fixed once construction finishes.
        /// </summary>
        private readonly string message;
        private int remainingSeconds;
        private SaveAsHandler saveAsAction;
        private IContainer components;
        private Label lblTitle;
        private Label lblMessage;
        private Panel panelButtons;
        private ButtonEx button1;
        private ButtonEx button2;
        private ButtonEx button3;
        private Label lblCountdown;
        private Timer timer;
        private Label label;
        private ButtonEx button4;

        /// <summary>
        /// A field-like event keeps its own handler list, which is separate from the saveAsAction
        /// field.
        /// </summary>
        public event SaveAsHandler SaveAsAction;

        public delegate void SaveAsHandler();
    }
}
