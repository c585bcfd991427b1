/*
 * Abstract class, so it is never created directly, only through a subclass.
 */
namespace RaldaZa.QD2013
{
    public abstract class CommonUtils
    {
    }
}
