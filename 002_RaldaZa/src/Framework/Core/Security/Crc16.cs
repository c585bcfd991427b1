/*
 * Sealed class holding a static readonly ushort table and an instance ushort value.
 */
namespace RaldaZa.Framework.Core.Security {
    public sealed class Crc16
    {
        // Fields
        private static readonly ushort[] Table;
        private ushort mcrc;
    }
}
