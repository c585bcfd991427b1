/*
 * Provides a base wait form whose IPleaseWait members are all empty virtual methods, so calling
 * them on this class changes nothing unless a subclass overrides them. Its one working behaviour
 * is the FlatStyle property: setting it stores the value and walks the form's whole control tree,
 * restyling every button-derived control at any depth. The message, label and picture controls sit
 * in private fields behind virtual properties. Result and Error are plain internal fields that
 * nothing in this class reads or writes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core.WinForm.WaitForm
{
    public class PleaseWaitBaseForm : Form, IPleaseWait
    {

        private TextBox pleaseWaitTextBox;
        private Label pleaseWaitLabel;
        private PictureBox pleaseWaitPictureBox;

        /// <summary>
        /// The controls a derived form shows its message, label and picture in.
        /// </summary>
        internal virtual TextBox PleaseWaitTextBox
        {
            get { return pleaseWaitTextBox; }
            set { pleaseWaitTextBox = value; }
        }

        internal virtual Label PleaseWaitLabel
        {
            get { return pleaseWaitLabel; }
            set { pleaseWaitLabel = value; }
        }

        internal virtual PictureBox PleaseWaitPictureBox
        {
            get { return pleaseWaitPictureBox; }
            set { pleaseWaitPictureBox = value; }
        }

        internal object Result;
        internal Exception Error;
        private IContainer components;

        /// <summary>
        /// addLine defaults to true, so callers may pass only the text; this body ignores both
        /// arguments.
        /// </summary>
        public virtual void AppendDescription(string pAdditionalDescription, bool addLine = true)
        {
        }

        public virtual void Cancel()
        {
        }


        public virtual void SetCaption(string pMessage)
        {
        }


        public virtual void SetDescription(string pDescription)
        {
        }


        public virtual void SetProgressValue(int pValue)
        {
        }

        public virtual void SetPleaseWaitImage(Image pNewImage)
        {
        }

        public virtual void SetTimer()
        {
        }

        public virtual void SetFlatStyle()
        {
        }

        private FlatStyle flatStyle = FlatStyle.Standard;

        /// <summary>
        /// The style the form's buttons are drawn in; setting it restyles them all.
        /// </summary>
        public FlatStyle FlatStyle
        {
            get { return flatStyle; }
            set
            {
                flatStyle = value;
                // Storing the value alone restyles nothing, so this pass pushes it into the
                // buttons already on the form; buttons added after this call keep their own style.
                ApplyFlatStyle(Controls, value);
            }
        }

        private static void ApplyFlatStyle(Control.ControlCollection controls, FlatStyle style)
        {
            foreach (Control control in controls)
            {
                // ButtonBase covers Button, CheckBox and RadioButton, so all three take the style.
                ButtonBase button = control as ButtonBase;
                if (button != null)
                {
                    button.FlatStyle = style;
                }
                // Recursion runs for every child, not only buttons, so buttons nested inside
                // panels or group boxes are reached; a control with no children ends that branch.
                ApplyFlatStyle(control.Controls, style);
            }
        }

        /// <summary>
        /// When the form loads it comes to the front, above the window that started the work.
        /// </summary>
        protected void AnimatedPleaseWaitForm_Load(object sender, EventArgs e)
        {
            BringToFront();
        }

    }
}
