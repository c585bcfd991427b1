/*
 * Declares a static class in the model namespace that has no members.
 */
namespace RaldaZa.QD2013.Model
{
	public static class CatalogModelUtils
	{
	}
}
