/*
 * Holds the list of Bjpc items for a comparison view.
 */
using QB.Core;
using QB.Core.DataModels;
using System.Collections.Generic;

namespace QB.App.Lite
{
	public class CompareBjpcViewModel
	{
		public CompareBjpcViewModel()
		{
		}

		public List<Bjpc> Bjpcs { get; set; }
	}
}
