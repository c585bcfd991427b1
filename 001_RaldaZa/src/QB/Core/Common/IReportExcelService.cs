/*
 * A factory creates Excel report services typed by row class; each one writes report items and
 * rows to a path and returns an int.
 */
using System.Collections.Generic;
using System.Linq;
using QB.Core.DataModels;
using QB.Model;

namespace QB.Core.Common
{
	public interface IReportExcelServiceFactory
	{
		IReportExcelService<T> Crate<T>() where T : class;
	}

	public interface IReportExcelService<T>
	{
		/// <summary>
		/// groupData holds report items grouped by the Document they belong to, while dataToPrint
		/// carries the rows of type T.
		/// </summary>
		int GenerateReport(string path, List<IGrouping<Document, ReportItem>> groupData, List<T> dataToPrint);
	}
}
