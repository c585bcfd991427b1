/*
 * Holds the list of amount comparison results that a view shows.
 */
using QB.Core.DataModels;
using System.Collections.Generic;

namespace QB.App.Lite
{
	public class CompareAmountViewModel
	{
		public CompareAmountViewModel()
		{
		}

		public List<AmountCompareDataModel> ShowResults { get; set; }
	}
}
