/*
 * Reads a value from a report file and logs how long stages take.
 */
using QB.Core;
using QB.Model.FJ;
using System;

namespace QB.App.Lite
{
	public static class QbReport
	{
		private static readonly ParseService parseService;

		private static void GetTimeConsuming(DateTime startT, DateTime endT, string processName)
		{
			logger.Info(processName + endT.Subtract(startT).TotalMilliseconds);
		}

		/// <summary>
		/// Logs the time from startT to now, then moves startT to now so the next call times the
		/// following stage.
		/// </summary>
		private static void GetTimeConsuming(ref DateTime startT, string processName)
		{
			DateTime startT2 = DateTime.Now;
			QbReport.GetTimeConsuming(startT, startT2, processName);
			startT = startT2;
		}

		public static decimal DocZBKZJ(string path)
		{
			decimal result;
			// Any failure from reading the file or from missing sections or rows is rethrown as
			// QbReportException with the same message.
			try
			{
				FJ_BIAOGEX fj_biaogex = ParseService.ReadFromDocument(path);
				result = (decimal)fj_biaogex.Sections[0].MainSections[0].Rows[7].E3;
			}
			catch (Exception innerException)
			{
				throw new QbReportException(innerException.Message, innerException);
			}
			return result;
		}
	}
}
