/*
 * A static class that can't be instantiated and declares no members.
 */
using System.Windows.Forms;

namespace StaticHelpers
{
    internal static class ValueFormatter
    {
    }
}
