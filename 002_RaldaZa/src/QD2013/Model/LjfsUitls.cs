/*
 * Abstract LjfsUitls holds only a private static instance of its own type.
 */
namespace RaldaZa.QD2013.Model
{
    public abstract class LjfsUitls
    {
        private static LjfsUitls instance;
    }
}
