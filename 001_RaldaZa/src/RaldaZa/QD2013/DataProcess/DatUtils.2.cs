/*
 * Abstract DatUtils in the DataProcess namespace, so it cannot be instantiated directly.
 */
namespace RaldaZa.QD2013.DataProcess
{
    public abstract class DatUtils
    {
    }
}
