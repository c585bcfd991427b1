/*
 * Holds a list of ListItem entries with a loaded flag and code, name, unit and description
 * strings.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.ListItems;

namespace App.ItemList
{
	internal class ItemListInfo
	{ 
		private bool loaded;
		private List<ListItem> items;
		private string code;
		private string name;
		private string unit;
		private string description;
	}
}
