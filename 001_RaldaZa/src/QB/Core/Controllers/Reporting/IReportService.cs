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
	}
}
