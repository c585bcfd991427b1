/*
 * Class holding two static arrays: a mutable ushort one and a readonly uint one.
 */
namespace RaldaZa.Framework.Core.Security
{
    public class DataHelper
    {
        private static ushort[] _table16;
        private static readonly uint[] _table32;
    }
}
