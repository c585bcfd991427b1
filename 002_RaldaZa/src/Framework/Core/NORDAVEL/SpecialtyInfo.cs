/*
 * Record of a specialty id, name, code and description, plus an int order.
 */
namespace RaldaZa.Framework.Core.NORDAVEL
{
	public class SpecialtyInfo
	{
		private string specialtyId;

		private string specialtyName;

		private string specialtyCode;

		private string description;

		private int order;

		internal static SpecialtyInfo instance;
	}
}
