using System;
using QB.Core;

namespace QB.Core.Services.Reporting
{
	public interface IReportConfigService
	{
		/// <summary>
		/// When name is omitted, null is passed and T is the only key given.
		/// </summary>
		string GetAccording<T>(string name = null);

		string GetReason<T>(string name = null);

		/// <summary>
		/// Compile RTF in razor template
		/// </summary>
		string RunCompile(string template, Type modelType, object model);
	}
}
