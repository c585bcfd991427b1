/*
 * Shifts every byte by a fixed amount taken from a numeric key string. Encrypt adds the amount and
 * Decrypt subtracts it, so Decrypt reverses Encrypt when both get the same key.
 */
namespace RaldaZa.QdParametric
{
    class CryptHelper
    {
        private byte[] Encrypt(byte[] bytes, string key)
        {
            // byte.Parse accepts only text for 0 to 255 and throws FormatException or
            // OverflowException otherwise.
            byte b = byte.Parse(key);
            byte[] buffer = new byte[bytes.Length];
            var length = bytes.Length;

            for (var i = 0; i < length; i++)
            {
                // The cast wraps around modulo 256, e.g. byte 250 with key "10" becomes 4.
                buffer[i] = (byte)(bytes[i] + b);
            }
            return buffer;

        }

        private byte[] Decrypt(byte[] bytes, string key)
        {
            byte b = byte.Parse(key);
            byte[] buffer = new byte[bytes.Length];
            var length = bytes.Length;
            for (var i = 0; i < length; i++)
            {
                // Subtraction wraps the same way, so 4 with key "10" goes back to 250.
                buffer[i] = (byte)(bytes[i] - b);
            }
            return buffer;

        }
    }
}
