/*
 * Three static readonly tables, shared by every instance and assignable only during static
 * initialisation.
 */
namespace RaldaZa.QD2013.Data.Common.Utils
{
    public class PinYinHelper
    {
        private static readonly string[][] DicByTable;

        private static readonly int[] InitialsByTable;

        private static readonly string[] InitialsString;
    }
}
