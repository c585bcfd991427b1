/*
 * Declares XeItem in the Excel namespace; it has no members.
 */
namespace RaldaZa.QD2013.Excel
{
    public class XeItem
    {
    }
}
