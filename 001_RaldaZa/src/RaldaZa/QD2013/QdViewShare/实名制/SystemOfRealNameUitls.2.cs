/*
 * Abstract class whose only state is one private static int, shared by all code in the process.
 */
namespace RaldaZa.QD2013.QdViewShare.实名制
{
    public abstract class SystemOfRealNameUitls
    {
        private static int checkInvalidState;
    }
}
