using System;
using System.Windows.Forms;

namespace RaldaZa.UIControl
{
	public partial class EditorParametersConfigForm
	{
		private void btnEnter_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Opens with the parameters selected, ready to be typed over.
		/// </summary>
		private void EditorParametersConfigForm_Load(object sender, EventArgs e)
		{
			this.txtParameters.Focus();
			this.txtParameters.SelectAll();
		}

		/// <summary>
		/// Escape leaves without taking the parameters.
		/// </summary>
		private void EditorParametersConfigForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.DialogResult = DialogResult.Cancel;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Closing the window any other way counts as Cancel.
		/// </summary>
		private void EditorParametersConfigForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult == DialogResult.None)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}
	}
}
