
/*
 * Subclass of Ration that adds a CustomRationContent field and a static self slot.
 */
namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class CustomRation : Ration
    {
        private CustomRationContent customRationContent;
        internal static CustomRation _Instance = null;
    }
}
