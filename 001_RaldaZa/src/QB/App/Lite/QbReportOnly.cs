using QB.Core;
using QB.Core.Controllers;
using QB.Core.DataModels;
using QB.Model.FJ;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace QB.App.Lite
{
	public static partial class QbReportOnly
	{
		private static readonly ParseService parseService = new ParseService();

		/// <summary>
		/// Runs BuildOnly on a pool thread and blocks on Result, so failures arrive wrapped in an
		/// AggregateException.
		/// </summary>
		public static EvaluationResult ExportOnly(QbReportOptions options, MajorItemOptions mio, MajorMaterialOptions mmo, string itemName, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task.Run<EvaluationResult>(() => QbReportOnly.BuildOnly(options, mio, mmo, cancellationToken, itemName)).Result;
		}

		/// <summary>
		/// Evaluates options.InputFiles (the tender's exchange file first, then the bids') through the
		/// evaluation controller and returns the result of the evaluation named itemName (the first,
		/// 清单评审, when null). With an OnputFile, the result's messages are written to it, one a line.
		/// </summary>
		private static EvaluationResult BuildOnly(QbReportOptions options, MajorItemOptions mio, MajorMaterialOptions mmo, CancellationToken cancellationToken, string itemName)
		{
			EvaluationController controller = new EvaluationController(QbReportOnly.parseService);
			controller.Open(options.InputFiles[0], options.InputFiles.Skip(1));
			controller.Evaluate(cancellationToken);
			IEvaluationController evaluation = (itemName == null) ? controller.Evaluations.First() : controller.Evaluations.First(e => e.Name == itemName);
			EvaluationResult result = evaluation.EvaluationResult;
			if (!string.IsNullOrEmpty(options.OnputFile))
			{
				File.WriteAllLines(options.OnputFile, result.Results.SelectMany(r => r.Results.Select(c => r.Bidder.Name + "\t" + c.Message)));
			}
			return result;
		}
	}
}
