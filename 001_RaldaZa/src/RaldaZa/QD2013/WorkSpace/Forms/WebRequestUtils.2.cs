/*
 * Holds one internal static base address string shared by the assembly.
 */
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class WebRequestUtils
    {
        internal static string BaseUrl;
    }
}
