/*
 * Holds an adjustment's formula config items, inverted ration items and config text; only the
 * formula item list is exposed.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
	public class FormulaConfigSet : AdjustmentBase
	{
		private List<FormulaConfigItem> formulaConfigItems;

		private List<RgfXsInvertDeItem> invertDeItems;

		private string configText;

		/// <summary>
		/// Returns the stored list itself, so changes to its items reach this set.
		/// </summary>
		public List<FormulaConfigItem> FormulaConfigItems
		{
			get
			{
				return formulaConfigItems;
			}
		}
	}
}
