/*
 * Class that keeps three string arrays: digit names, unit names and section names.
 */
namespace RaldaZa.QD2013.QDCommon.Utils
{
	public class NumberConventer
	{
		private string[] _digitNames;
		private string[] _unitNames;
		private string[] _sectionNames;
	}
}
