/*
 * Keeps a list of HsFilterItem and a list of HsMateItem, both created empty so they are never null
 * at construction. It also holds the public FilterPath and MatePath strings and a private flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.CommonLib;


namespace RaldaZa.QD2013.QdViewShare
{
	/// <summary>
	/// 自动换算
	/// </summary>
	public class AutoHsMate
	{
		private bool _autoConcreteDjSet;

		private List<HsFilterItem> _hsFilterItems = new List<HsFilterItem>();

		private List<HsMateItem> _hsMateItems = new List<HsMateItem>();

		public string FilterPath;

		public string MatePath;
	}
}
