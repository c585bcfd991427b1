using QB.Core;
using QB.Core.DataModels;
using QB.Model.FJ;
using System.Threading;
using System.Threading.Tasks;

namespace QB.App.Lite
{
	public static partial class QbReportOnly
	{
		private static readonly ParseService parseService;

		/// <summary>
		/// Runs BuildOnly on a pool thread and blocks on Result, so failures arrive wrapped in an
		/// AggregateException.
		/// </summary>
		public static EvaluationResult ExportOnly(QbReportOptions options, MajorItemOptions mio, MajorMaterialOptions mmo, string itemName, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task.Run<EvaluationResult>(() => QbReportOnly.BuildOnly(options, mio, mmo, cancellationToken, itemName)).Result;
		}
	}
}
