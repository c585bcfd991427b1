using System;
using System.IO;
using System.IO.Compression;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// Enum members found by the text <see cref="EnumExtension.GetDescription"/> gives them.
    /// </summary>
    public static class EnumDescExtensions
    {
        /// <summary>
        /// The member of TEnum whose description (its name when it has none) is the text;
        /// defEnum when no member has it.
        /// </summary>
        public static TEnum EnumDescParseHelper<TEnum>(this string desc, TEnum defEnum)
        {
            if (desc != null && typeof(TEnum).IsEnum)
            {
                foreach (Enum value in Enum.GetValues(typeof(TEnum)))
                {
                    if (value.GetDescription() == desc)
                    {
                        return (TEnum)(object)value;
                    }
                }
            }
            return defEnum;
        }
    }

    /// <summary>
    /// Byte arrays as text.
    /// </summary>
    public static class BytesExtension
    {
        /// <summary>
        /// The Base64 text of the bytes.
        /// </summary>
        public static string Base64ToStr(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }
    }

    /// <summary>
    /// Compressed byte arrays (GZip).
    /// </summary>
    public static class ZipExtension
    {
        /// <summary>
        /// The bytes a GZip block holds.
        /// </summary>
        public static byte[] Unzip(byte[] zipped)
        {
            using (var input = new GZipStream(new MemoryStream(zipped), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
