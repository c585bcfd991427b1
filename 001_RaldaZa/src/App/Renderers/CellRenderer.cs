/*
 * An AbstractRenderer with a public Owner field, kept out of the designer toolbox.
 */
using System.ComponentModel;
using BrightIdeasSoftware;

namespace App.Renderers
{
	[ToolboxItem(false)]
	internal class CellRenderer : AbstractRenderer
	{ 
		public object Owner;
	}
}
