/*
 * Holds one private static string, shared across the process.
 */
namespace RaldaZa.QD2013.Security
{
    using RaldaZa.Component;

    public class GGFWSignHelper
    {
        private static string SIGN;
    }
}
