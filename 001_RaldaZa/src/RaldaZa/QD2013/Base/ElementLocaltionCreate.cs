/*
 * Declares the empty abstract base type ElementLocaltionCreate in the Base namespace.
 */
namespace RaldaZa.QD2013.Base
{
    public abstract class ElementLocaltionCreate
    {
    }
}
