/*
 * Abstract XmZjfsUitls holds only an internal static instance of its own type.
 */
namespace RaldaZa.QD2013.Model
{
    public abstract class XmZjfsUitls
    {
        internal static XmZjfsUitls instance;
    }
}
