/*
 * Pairs an XmItem with a bool flag and has no methods.
 */
using RaldaZa.QD2013.Model;

namespace App.ItemFlags
{
	internal class ItemFlag
	{ 
		private bool flagged;
		private XmItem item;
	}
}
