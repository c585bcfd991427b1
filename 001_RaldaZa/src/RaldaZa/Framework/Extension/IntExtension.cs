/*
 * Widens an int to decimal or double without loss, and maps it to a boolean that is false only for
 * zero.
 */
namespace RaldaZa.Framework.Extension
{
    public static class IntExtension
    {
        public static decimal ToDecimal(this int i)
        {
            return i;
        }

        public static double ToDouble(this int i)
        {
            return i;
        }

        public static bool ToBoolean(this int i)
        {
            return i != 0;
        }


    }
}
