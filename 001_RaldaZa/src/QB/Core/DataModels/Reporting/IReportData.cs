/*
 * Declares report data that exposes only a read-only name.
 */
namespace QB.Core.DataModels.Reporting
{
	public interface IReportData
	{
		string Name { get; }
	}
}
