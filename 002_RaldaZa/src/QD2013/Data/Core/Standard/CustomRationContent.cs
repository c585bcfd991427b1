
/*
 * Subclass of RationContent that inherits its data access and adds a private static self slot.
 */
namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class CustomRationContent : RationContent
    {
        private static CustomRationContent _Instance = null;
    }
}
