/*
 * Declares the empty abstract base type DataNavigationFactory for base navigation.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    public abstract class DataNavigationFactory
    {
    }
}
