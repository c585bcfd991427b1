/*
 * Contract for reading a named option value as a type T that the caller chooses.
 */
namespace RaldaZa.QD2013.QDCommon.Utils
{
	public interface IImportExcelConfigProxy
	{
		T GetOptionValueByName<T>(string name);
	}
}
