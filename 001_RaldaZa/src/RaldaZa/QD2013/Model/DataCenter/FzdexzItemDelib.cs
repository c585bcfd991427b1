/*
 * Holds a single shared static string, DeLib, which any code may read or assign; it starts as
 * null.
 */
namespace RaldaZa.QD2013.Model.DataCenter
{
    public static class FzdexzItemDelib
    {
        public static string DeLib;
    }
}
