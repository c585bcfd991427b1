/*
 * Static helpers for the serializer's file handling: hex-string digests (MD5, SHA1), DES
 * encryption and decryption of byte arrays, a probe for whether a file can be opened exclusively,
 * a generator for the next free numbered file name, and checks of leading bytes against the Zip
 * header constants. The class holds no per-instance state. The only shared state is the static key
 * and IV, which the DES methods fall back on when no key string is given. GetFileMD5 chains
 * IsFileOccupied, FileHelper.ReadFileToBuffer and ComputeMD5, and returns an empty string instead
 * of a hash when the exclusive open fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace RaldaZa.BinarySerializer
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public abstract class FileOperate
    {
        /// <summary>
        /// 8字节的密匙
        /// </summary>
        private static byte[] _desKey = new byte[] { (byte)'K', (byte)'E', (byte)'Y', (byte)'_', (byte)'H', (byte)'E', (byte)'R', (byte)'E' };
        /// <summary>
        /// 道编码密码
        /// </summary> 
        private static readonly byte[] _desIv = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Zip文件头
        /// </summary>
        public const string ZipFileHeader = "504b0304140002000800";
        /// <summary>
        /// Zip文件头2
        /// </summary>
        public const string ZipFileHeader2 = "504b0304140000000800";
        /// <summary>
        /// 计算MD5值
        /// </summary>
        /// <param name="sourceBuffer"></param>
        /// <returns></returns>
        public static string ComputeMD5(byte[] sourceBuffer)
        {
            byte[] buffer;
            using (MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider())
            {
                buffer = provider.ComputeHash(sourceBuffer);
            }
            // Each hash byte becomes two lowercase hex digits, so MD5's 16 bytes give a
            // 32-character string.
            string result = string.Empty;
            for (int index = 0; index < buffer.Length; index++)
            {
                result += buffer[index].ToString("x2");
            }
            return result;
        }
        /// <summary>
        /// 计算MD5值
        /// </summary>
        /// <param name="inputStream">输入流</param>
        /// <returns></returns>
        public static string ComputeMD5(Stream inputStream)
        {
            byte[] buffer;
            using (MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider())
            {
                // Hashes from the stream's current position to its end and leaves the stream
                // there; a caller that reuses the stream must seek back first.
                buffer = provider.ComputeHash(inputStream);
            }
            string result = string.Empty;
            for (int index = 0; index < buffer.Length; index++)
            {
                result += buffer[index].ToString("x2");
            }
            return result;
        }

        /// <summary>
        /// 计算SHA1摘要
        /// </summary>
        /// <param name="sourceBuffer"></param>
        /// <returns></returns>
        public static string ComputeSHA1(byte[] sourceBuffer)
        {
            byte[] buffer;
            using (var provider = new SHA1CryptoServiceProvider())
            {
                buffer = provider.ComputeHash(sourceBuffer);
            }
            // SHA1 yields 20 bytes, so the result is 40 hex characters.
            var result = string.Empty;
            for (int index = 0; index < buffer.Length; index++)
            {
                result += buffer[index].ToString("x2");
            }
            return result;
        }
        /// <summary>
        /// 获取文件的MD5值
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetFileMD5(string filePath)
        {
            //检查文件是否被占用
            if (IsFileOccupied(filePath) == true)
                return "";
            byte[] buffer = FileHelper.ReadFileToBuffer(filePath);
            return ComputeMD5(buffer);
        }
        /// <summary>
        /// 获取下一个序列文件名
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetNextFileName(string fileName)
        {
            // A name that does not exist yet is already free and is returned unchanged.
            if (File.Exists(fileName))
            {
                var file = new FileInfo(fileName);
                string directoryPath = file.DirectoryName;
                // FullName minus the directory path leaves the bare name with its leading
                // separator, which the next lines strip.
                string name = file.FullName.Substring(directoryPath.Length);
                if (string.IsNullOrWhiteSpace(name) == true) return fileName;
                if (name[0] == '\\') name = name.Substring(1);
                string extensions = "";
                // The extension keeps its dot and is empty when there is none; orderIndex is where
                // the number suffix goes, so report.txt gives .txt and 6.
                if (name.LastIndexOf('.') != -1)
                    extensions = name.Substring(name.LastIndexOf('.'));
                int orderIndex = name.Length - extensions.Length;
                int maxIndex = 0;
                foreach (var subFile in new DirectoryInfo(directoryPath).GetFiles())
                {
                    // Keeps only siblings shaped like base_(n)ext: at least three characters
                    // longer than the original name (room for "_(" and ")"), starting with the
                    // base name, with "_(" right after it and the same extension, compared
                    // case-sensitively.
                    if (subFile.Name.Length < name.Length + 3
                        || subFile.Name.IndexOf(name.Substring(0, orderIndex), 0, orderIndex) != 0
                        || subFile.Name.Substring(orderIndex, 2) != "_(" || subFile.Extension != extensions)
                        continue;
                    // The number is the text between "_(" and the first ")" after it; sibling
                    // names without a ")" are skipped.
                    int temp = subFile.Name.IndexOf(")", orderIndex + 2);
                    if (temp == -1) continue;
                    int index = subFile.Name.Substring(orderIndex + 2, temp - orderIndex - 2).ToInt32();
                    if (maxIndex < index) maxIndex = index;
                }
                // One above the highest number found. With report_(1).txt and report_(3).txt
                // present the result is report_(4).txt, so gaps are not reused; with no numbered
                // siblings it is report_(1).txt.
                maxIndex++;
                // The path is rebuilt with a backslash separator, whatever separator the original
                // used.
                fileName = string.Format("{0}\\{1}_({2}){3}", directoryPath, name.Substring(0, orderIndex), maxIndex, extensions);
            }
            return fileName;
        }
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="encryptBytes">需要加密的内容</param>
        /// <param name="encryptKey">密匙</param>
        /// <returns></returns>
        public static byte[] DESEncrypt(byte[] encryptBytes, string encryptKey = null)
        {
            using (DESCryptoServiceProvider desCryptoServiceProvider = new DESCryptoServiceProvider())
            {
                // A null or blank key falls back to the static key; otherwise the string's UTF-8
                // bytes are used directly, and since DES takes only an 8-byte key, any other
                // length makes the provider throw.
                desCryptoServiceProvider.Key = string.IsNullOrWhiteSpace(encryptKey) ? _desKey : Encoding.UTF8.GetBytes(encryptKey);
                // The same static IV is used by every DES method, so output from DESEncrypt can
                // only be decrypted with this IV.
                desCryptoServiceProvider.IV = _desIv;
                byte[] temp = null;
                using (ICryptoTransform cryptoTransform = desCryptoServiceProvider.CreateEncryptor())
                {
                    // TransformFinalBlock applies the provider's default padding, so the output
                    // length is rounded up to a multiple of the 8-byte block; for example, 10
                    // input bytes give 16.
                    temp = cryptoTransform.TransformFinalBlock(encryptBytes, 0, encryptBytes.Length);
                }
                return temp;
            }
        }
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="encryptBytes">需要加密的内容</param>
        /// <param name="cipherStream">加密后的密文</param>
        /// <param name="encryptKey">密匙</param>
        public static void DESEncrypt(byte[] encryptBytes, Stream cipherStream, string encryptKey = null)
        {
            using (DESCryptoServiceProvider desCryptoServiceProvider = new DESCryptoServiceProvider())
            {
                desCryptoServiceProvider.Key = string.IsNullOrWhiteSpace(encryptKey) ? _desKey : Encoding.UTF8.GetBytes(encryptKey);
                desCryptoServiceProvider.IV = _desIv;
                using (ICryptoTransform cryptoTransform = desCryptoServiceProvider.CreateEncryptor())
                using (CryptoStream encrStream = new CryptoStream(cipherStream, cryptoTransform, CryptoStreamMode.Write))
                {
                    encrStream.Write(encryptBytes, 0, encryptBytes.Length);
                }
            }
        }
        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="decryptBytes"></param>
        /// <param name="decryptKey"></param>
        /// <returns></returns>
        public static byte[] DESDecrypt(byte[] decryptBytes, string decryptKey = null)
        {
            using (DESCryptoServiceProvider desCryptoServiceProvider = new DESCryptoServiceProvider())
            {
                // Key and IV must match those used for encryption; with a mismatched key the
                // padding check on the final block normally fails and the provider throws a
                // CryptographicException.
                desCryptoServiceProvider.Key = string.IsNullOrWhiteSpace(decryptKey) ? _desKey : Encoding.UTF8.GetBytes(decryptKey);
                desCryptoServiceProvider.IV = _desIv;
                byte[] temp = null;
                using (ICryptoTransform cryptoTransform = desCryptoServiceProvider.CreateDecryptor())
                {
                    temp = cryptoTransform.TransformFinalBlock(decryptBytes, 0, decryptBytes.Length);
                }
                return temp;
            }
        }

        /// <summary>
        /// 检查文件是否占用
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsFileOccupied(string filePath)
        {
            // Only IOException counts as occupied; other failures, such as denied access,
            // propagate to the caller.
            try
            {
                // FileShare.None fails with an IOException while any other handle is open;
                // OpenOrCreate also creates an empty file when the path is missing, so a missing
                // file reports as not occupied.
                using (var file = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None)) return false;
            }
            catch (System.IO.IOException)
            {
            }
            return true;
        }
        /// <summary>
        /// 判断字节长度是否是Zip文件
        /// </summary>
        /// <param name="fileBytes"></param>
        /// <returns></returns>
        public static bool IsZipFile(ref byte[] fileBytes)
        {
            if (fileBytes.Length < 4) return false;
            // Only the first 10 bytes are hex-encoded; arrays of 4 to 9 bytes yield a string
            // shorter than either header and so fail the StartsWith test.
            string hex = string.Concat(from t in fileBytes.Take(10) select t.ToString("x2"));
            if (hex.StartsWith(ZipFileHeader) == false && hex.StartsWith(ZipFileHeader2) == false)
                return false;
            // Even with a matching header, anything of 22 bytes or fewer is rejected as too short.
            return fileBytes.Length > 22;
        }
        /// <summary>
        /// 判断文件流是否是Zip文件
        /// </summary>
        /// <param name="fileStream"></param>
        /// <returns></returns>
        public static bool IsZipFile(Stream fileStream)
        {
            // The position is saved and restored so the probe does not consume bytes the caller
            // will read next.
            long position = fileStream.Position;
            byte[] buffer = new byte[10];
            // On a stream with fewer than 10 bytes left, Read fills only part of the buffer; the
            // rest stays zero and is compared as zero bytes.
            fileStream.Read(buffer, 0, buffer.Length);
            fileStream.Position = position;
            string hex = string.Concat(from t in buffer select t.ToString("x2"));
            if (hex.StartsWith(ZipFileHeader) == false && hex.StartsWith(ZipFileHeader2) == false)
                return false;
            // The length test uses the whole stream length, not the bytes remaining after the
            // saved position.
            return fileStream.Length > 22;
        }
    }

}
