namespace RaldaZa.Framework.Core.Zip
{
    /// <summary>
    /// The CRC-32 of the zip format (the one stored in a ZipEntry's Crc), worked out by
    /// SharpZipLib's checksum.
    /// </summary>
    public static class Crc32
    {
        public static long Compute(byte[] buffer)
        {
            var crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
            crc.Update(buffer);
            return crc.Value;
        }
    }
}
