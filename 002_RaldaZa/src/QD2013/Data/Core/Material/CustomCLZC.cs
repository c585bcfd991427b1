
/*
 * Subclass of CLZC that inherits all its data access and adds a static self slot.
 */
namespace RaldaZa.QD2013.Data.Core.Material
{
    public class CustomCLZC : CLZC
    {
        internal static CustomCLZC _Instance = null;
    }
}
