/*
 * Implements IGGFWSignApi with no generated COM class interface, so COM clients see only that
 * interface.
 */
using System.Runtime.InteropServices;

namespace GGFWSignAPI
{
    [ClassInterface(ClassInterfaceType.None)]
    public class GGFWSign : IGGFWSignApi
    {
        private class SignatureKeyHolder
        {
        }

        internal static GGFWSign Instance = new GGFWSign();

        private SignatureKeyHolder keyHolder = new SignatureKeyHolder();
    }
}
