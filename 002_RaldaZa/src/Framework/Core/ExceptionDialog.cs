/*
 * A Form with a message label, a details text box, Save and OK buttons and a SaveFileDialog; both
 * buttons are protected so subclasses can reach them.
 */
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
	public class ExceptionDialog : Form
	{
		private System.ComponentModel.Container components;

		protected Button buttonSave;

		private TextBox textBoxDetails;

		protected Button cbOk;

		private Label labelMessage;

		private SaveFileDialog saveFileDialog;

		private static ExceptionDialog instance;
	}
}
