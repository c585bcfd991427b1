/*
 * Packs the low 32 bits of a long into four bytes, highest first, and returns them as dotted IPv4
 * text.
 */
namespace RaldaZa.Framework.Extension
{
    public static class LongExtension
    {
        public static string ToIP(this long l)
        {
            byte[] bs = new byte[4];
            bs[0] = (byte)(l >> 24);
            bs[1] = (byte)(l >> 16);
            bs[2] = (byte)(l >> 8);
            bs[3] = (byte)l;
            return new System.Net.IPAddress(bs).ToString();
        }
    }
}
