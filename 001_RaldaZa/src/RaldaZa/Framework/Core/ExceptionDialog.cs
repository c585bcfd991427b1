/*
 * A form with a message label, a details text box, OK and save buttons, and a save file dialog.
 */
using System.ComponentModel;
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
	}
}
