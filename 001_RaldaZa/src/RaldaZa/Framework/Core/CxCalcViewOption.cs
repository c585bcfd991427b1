using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;

namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// Options for a calculation view: one flag and a library file path.
	/// </summary>
	public class CxCalcViewOption
	{
		public bool UseCBigSign;

		public string LibFile;
	}
}
