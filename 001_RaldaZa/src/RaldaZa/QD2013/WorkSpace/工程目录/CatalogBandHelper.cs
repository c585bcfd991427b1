/*
 * An empty public class that declares no fields or methods.
 */
namespace RaldaZa.QD2013.WorkSpace.工程目录
{
    public class CatalogBandHelper
    {
    }
}
