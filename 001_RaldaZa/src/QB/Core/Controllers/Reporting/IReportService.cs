using QB.Core;
using QB.Core.DataModels.Reporting;
using QB.Fx.Applications;
namespace QB.Core.Controllers.Reporting
{
	/// <summary>
	/// A MEF metadata view may expose only get-only properties, as Key is here.
	/// </summary>
	public interface IEvalMetadata
	{
		string Key { get; }
	}

	public interface IReportService
	{
		string Name { get; }

		object ViewModel { get; }

		string ReportTemplateFileName { get; }

		object GetReport();
		/// <summary>
		/// The name the report is listed under (the evaluation item's name).
		/// </summary>
		string ReportName { get; }

		void LoadReportTemplates();

		/// <summary>
		/// Readies the service to report on one bidder under the context.
		/// </summary>
		void Initialize(QB.Main.Modules.Domain.EvaluationContext context, QB.Model.Bidder bidder, QB.Core.DataModels.EvaluationResult result);

		void Run();

		ReportMethod ExportToExcel(string name);

		ReportMethod ExportToWord();

		System.Action BeforeHandler { get; }

		System.Action AfterHandler { get; }
	}
}
