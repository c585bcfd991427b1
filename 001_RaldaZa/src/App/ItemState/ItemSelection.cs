/*
 * Pairs an XmItem with a bool selected flag and has no methods.
 */
using RaldaZa.QD2013.Model;

namespace App.ItemState
{
	internal class ItemSelection
	{ 
		private bool selected;
		private XmItem item;
	}
}
