/*
 * A WinForms panel subclass holding an untyped item list, plus a public gap constant of 6.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.Framework.Controls
{
	public class ExpandingPanel : Panel
	{
		private System.ComponentModel.Container components;

		private ArrayList items;

		public const int kGap = 6;
	}
}
