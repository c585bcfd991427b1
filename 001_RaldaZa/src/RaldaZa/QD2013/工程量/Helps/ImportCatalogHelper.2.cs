/*
 * An abstract class with no members here; only its subclasses can be instantiated.
 */
namespace RaldaZa.QD2013.工程量.Helps {
    public abstract class ImportCatalogHelper {
    }
}
