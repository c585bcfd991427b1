/*
 * Declares a static utility class that has no members.
 */
using System.Windows.Forms;

namespace RaldaZa.Framework.Core.WinForm
{
    public static class WebBrowserUtils
    {
    }
}
