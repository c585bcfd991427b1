/*
 * Sealed wait Form laid out by a TableLayoutPanel, with caption and description labels, a panel
 * and a LoadingCircle.
 */
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
	public sealed class WaitDialogForm : Form
	{
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

		private System.Windows.Forms.Label labelCaption;

		private System.Windows.Forms.Label labelDescription;

		private System.Windows.Forms.Panel panel;

		private LoadingCircle loadingCircle;

		internal static WaitDialogForm instance;
	}
}
