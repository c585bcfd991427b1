/*
 * Bundles evaluation controllers with a cont string and an evaluation summary view model.
 */
using QB.Core.Controllers;
using QB.Core.Dto;
using System.Collections.Generic;

namespace QB.App.Lite
{
	public class JNList
	{
		public List<IEvaluationController> evals;

		public string cont { get; set; }

		public EvaluationSummaryViewModel esvm { get; set; }

		public JNList()
		{
		}
	}
}
