/*
 * Partial IImportExcelConfigProxy implementation that carries one readonly object field,
 * _syncRoot.
 */
namespace RaldaZa.QD2013.QDCommon.Utils
{
	public partial class ImportExcelConfigProxy : IImportExcelConfigProxy
	{
		private readonly object _syncRoot;
	}
}
