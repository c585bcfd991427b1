/*
 * Looks a value up by name, returning a bool and the value through an out argument;
 * GcCatalogKvCacheFinder implements it.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IKvFinder
    {
        bool FindValue(string name, out object value);
    }
}
