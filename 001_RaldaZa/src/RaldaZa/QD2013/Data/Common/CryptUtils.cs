/*
 * Provides string, stream and file helpers for DES and AES encryption, Base64, MD5 and SHA-256.
 * Each key is reduced to bytes before use: DES takes the UTF-8 bytes of the key, and AES first
 * cuts the key to at most 32 bytes with GetSubString. The one-argument overloads fill in a default
 * key and pass it to the keyed overloads. The stream helpers return CryptoStream wrappers, and the
 * file helpers feed those wrappers in a copy loop. The MD5 helpers also stamp a hex digest onto a
 * file or string and check it again later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Web;

namespace RaldaZa.QD2013.Data.Common
{
    /// <summary>
    /// 加解密工具
    /// </summary>
    internal static class CryptUtils
    {
        /// <summary>
        /// Key used by the DES string overloads whenever the caller passes a null or empty key. Its
        /// UTF-8 form is 8 bytes, which is the key length DES requires.
        /// </summary>
        public const string DEFAULT_ENCRYPT_KEY = "12345678";
        /// <summary>
        /// Key passed by the one-argument AES_Encrypt and AES_Decrypt overloads.
        /// </summary>
        private static readonly string Default_AES_Key = "";
        /// <summary>
        /// Its ToString result is hashed by GetMD5_8 to make the DES key for EncryptString and
        /// DecryptString.
        /// </summary>
        private static byte[] Keys;

        #region DES数据加密算法(字符串形式加密)
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="strText">需要加密的字符串</param>
        /// <returns></returns>
        public static string DesEncrypt(string strText)
        {
            return DesEncrypt(strText, DEFAULT_ENCRYPT_KEY);
        }

        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="strText">字符串</param>
        /// <returns>成功返回解密结果,不成功返回空字符串</returns>
        public static string DesDecrypt(string strText)
        {
            return DesDecrypt(strText, DEFAULT_ENCRYPT_KEY);
        }

        /// <summary>
        /// 使用密钥加密字符串
        /// </summary>
        /// <param name="strText">字符串</param>
        /// <param name="strEncrKey">密钥</param>
        /// <returns></returns>
        public static string DesEncrypt(string strText, string strEncrKey)
        {
            // A null or empty key goes to the one-argument overload. That overload calls back here
            // with DEFAULT_ENCRYPT_KEY, so the recursion stops after one hop.
            if (string.IsNullOrEmpty(strEncrKey))
                return DesEncrypt(strText);

            byte[] byKey = null;
            // Fixed IV shared by every DES method here. Encryption and decryption must use the
            // same bytes or the first block decodes wrongly.
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

            try
            {
                byKey = System.Text.Encoding.UTF8.GetBytes(strEncrKey);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // A null strText throws here, and the catch hands back that same null.
                byte[] inputByteArray = Encoding.UTF8.GetBytes(strText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(byKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock pads and writes the last block; without it ms would miss that
                // block. For example, 5 input bytes become one padded 8-byte block, which is 12
                // Base64 characters.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception)
            {
                // Any failure, such as a key whose UTF-8 form is not 8 bytes, returns the input
                // text unchanged instead of throwing.
                return strText;
            }
            
        }

        public static string DesDecrypt(string strText, string decrKey)
        {
            if (string.IsNullOrEmpty(decrKey))
                return DesDecrypt(strText);

            byte[] byKey = null;
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
            byte[] inputByteArray = new Byte[strText.Length];

            try
            {
                byKey = System.Text.Encoding.UTF8.GetBytes(decrKey);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // The text must be Base64 from the matching encrypt overload; malformed text
                // throws and ends in the catch.
                inputByteArray = Convert.FromBase64String(strText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(byKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception)
            {
                // Every failure gives an empty string, including a wrong key, which normally fails
                // the padding check on FlushFinalBlock.
                return string.Empty;
            }
        }
        #endregion

        #region DES加解密(文件方式)
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="inFilePath">文件路径</param>
        /// <param name="outFilePath">加密后的文件路径</param>
        public static void DesEncrypt(string inFilePath, string outFilePath, string strEncrKey)
        {
            // Unlike the string overloads, the default key is put in place directly here rather
            // than by calling another overload.
            if (string.IsNullOrEmpty(strEncrKey))
                strEncrKey = DEFAULT_ENCRYPT_KEY;

            byte[] byKey = null;
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };// 定义向量数组

            using (FileStream fin = new FileStream(inFilePath, FileMode.Open, FileAccess.Read))
            using (FileStream fout = new FileStream(outFilePath, FileMode.OpenOrCreate, FileAccess.Write))
            {
                try
                {
                    // FileMode.OpenOrCreate keeps the old contents, so truncating first stops
                    // leftover bytes from a longer earlier file staying after the new output.
                    fout.SetLength(0);

                    //Key      
                    byKey = System.Text.Encoding.UTF8.GetBytes(strEncrKey.Substring(0, 8));
                    // The key above is the first 8 characters of strEncrKey. A key shorter than 8
                    // characters makes Substring throw, and a longer one is cut to 8.
                    var des = new DESCryptoServiceProvider();

                    //创建文件的FileStream,以及ICryptoTransform流     
                    var encStream = new CryptoStream(fout, des.CreateEncryptor(byKey, IV), CryptoStreamMode.Write);

                    //这个二进制可以处理任意格式文件     
                    var bin = new byte[100];
                    long rdlen = 0;
                    long totlen = fin.Length;
                    int len;

                    while (rdlen < totlen)
                    {
                        // Each pass reads up to 100 bytes; the last pass may be shorter. For
                        // example, a 250-byte file is read as 100, 100 and 50.
                        len = fin.Read(bin, 0, 100);
                        encStream.Write(bin, 0, len);
                        rdlen = rdlen + len;
                    }

                    encStream.Clear();
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
        }

        #region DES文件解密

        /// <summary>
        ///  DES文件解密
        /// </summary>
        /// <param name="inFile">解密文件</param>
        /// <param name="outFile">源文件</param>
        /// <param name="decrKey">密钥，不能为空</param>
        /// <returns></returns>
        public static void DesDecrypt(string inFilePath, string outFilePath, string decrKey)
        {
            if (string.IsNullOrEmpty(decrKey))
                decrKey = DEFAULT_ENCRYPT_KEY;

            byte[] byKey = null;
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };// 定义向量数组

            using (FileStream fin = new FileStream(inFilePath, FileMode.Open, FileAccess.Read))
            using (FileStream fout = new FileStream(outFilePath, FileMode.OpenOrCreate, FileAccess.Write))
            {
                try
                {
                    // The output file is truncated for the same reason as in the encrypting
                    // overload.
                    fout.SetLength(0);

                    //Key      
                    byKey = System.Text.Encoding.UTF8.GetBytes(decrKey.Substring(0, 8));
                    // The key above takes the first 8 characters of decrypt key, matching the
                    // encrypting overload, so the same key string decrypts what it encrypted.
                    var des = new DESCryptoServiceProvider();

                    //创建文件的FileStream,以及ICryptoTransform流     
                    var encStream = new CryptoStream(fout, des.CreateDecryptor(byKey, IV), CryptoStreamMode.Write);

                    //这个二进制可以处理任意格式文件     
                    var bin = new byte[100];
                    long rdlen = 0;
                    long totlen = fin.Length;
                    int len;

                    while (rdlen < totlen)
                    {
                        // Encrypted input ends in a padded 8-byte block; the decryptor removes
                        // that padding when the stream is cleared.
                        len = fin.Read(bin, 0, 100);
                        encStream.Write(bin, 0, len);
                        rdlen = rdlen + len;
                    }

                    //Clear()是指清除流所引起的所有缓冲,使各缓冲中数据写入文件     
                    encStream.Clear();
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }

        }
        #endregion

        #endregion


        #region AES数据加密算法
        /// <summary>
        /// AES 加密
        /// </summary>
        /// <param name="encryptString">待加密明文</param>
        /// <returns></returns>
        public static string AES_Encrypt(string encryptString)
        {
            return AES_Encrypt(encryptString, Default_AES_Key);
        }

        /// <summary>
        /// AES 加密
        /// </summary>
        /// <param name="encryptString">待加密明文</param>
        /// <param name="encryptKey">加密密钥</param>
        /// <returns></returns>
        public static string AES_Encrypt(string encryptString, string encryptKey)
        {
            // The key is cut to at most 32 bytes, and its UTF-8 bytes must then be 16, 24 or 32
            // long. For example, a 40-character ASCII key keeps 32 characters and gives AES-256,
            // while a 20-byte key makes the Key setter throw.
            encryptKey = GetSubString(encryptKey, 32, "");

            // ECB mode uses no IV, so only the key has to match between AES_Encrypt and
            // AES_Decrypt.
            RijndaelManaged rijndaelCipher = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(encryptKey),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            byte[] plainText = Encoding.UTF8.GetBytes(encryptString);
            ICryptoTransform transform = rijndaelCipher.CreateEncryptor();
            // The whole input is transformed in one call with PKCS7 padding, so output is always a
            // multiple of 16 bytes; 16 input bytes become 32.
            byte[] cipherBytes = transform.TransformFinalBlock(plainText, 0, plainText.Length);
            return Convert.ToBase64String(cipherBytes);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="decryptString">带解密密文</param>
        /// <returns></returns>
        public static string AES_Decrypt(string decryptString)
        {
            return AES_Decrypt(decryptString, Default_AES_Key);
        }
        /// <summary>
        /// AES 解密
        /// </summary>
        /// <param name="decryptString">带解密密文</param>
        /// <param name="decryptKey">密钥</param>
        /// <returns></returns>
        public static string AES_Decrypt(string decryptString, string decryptKey)
        {
            try
            {
                // The key is reduced the same way as in AES_Encrypt so that both sides build
                // identical key bytes.
                decryptKey = GetSubString(decryptKey, 32, "");
                RijndaelManaged rijndaelCipher = new RijndaelManaged
                {
                    Key = Encoding.UTF8.GetBytes(decryptKey),
                    Mode = CipherMode.ECB,
                    Padding = PaddingMode.PKCS7
                };

                byte[] encryptedData = Convert.FromBase64String(decryptString);
                ICryptoTransform transform = rijndaelCipher.CreateDecryptor();
                byte[] plainText = transform.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
                return Encoding.UTF8.GetString(plainText);
            }
            catch
            {
                // Bad Base64, a wrong key or bad padding all give an empty string instead of an
                // exception.
                return "";
            }
        }

        private static string GetSubString(string sourceString, int length, string tailString)
        {
            return GetSubString(sourceString, 0, length, tailString);
        }

        /// <summary>
        /// Cuts sourceString so its Encoding.Default byte form is at most length bytes, with
        /// tailString appended and counted within that limit. It then steps back to a byte value
        /// that decides where the cut can fall.
        /// </summary>
        private static string GetSubString(string sourceString, int startIndex, int length, string tailString)
        {
            // A null source gives an empty string, so the AES callers never receive a null key.
            if (sourceString == null) return "";

            string myResult = sourceString;
            // When startIndex is past the end of the string, the string is left whole.
            if (startIndex > 0)
            {
                if (myResult.Length >= startIndex)
                    myResult = myResult.Substring(startIndex, myResult.Length - startIndex);
            }

            var byteArr = System.Text.Encoding.Default.GetBytes(myResult);

            // Strings already within the limit come back unchanged, with no tail added.
            if (byteArr.Length > length)
            {
                int j = length;

                // Room for the tail is reserved, so the byte budget still covers the tail that is
                // added later.
                if (!string.IsNullOrEmpty(tailString))
                    j = length - System.Text.Encoding.Default.GetBytes(tailString).Length;

                // The scan starts at byte j, which always exists because the array is longer than
                // length. Bytes from 128 to 191 match none of the branches, so the scan keeps
                // stepping back past them.
                for (int i = j; i >= 0; i--)
                {
                    // A byte of 224 or more that sits within 3 bytes of the limit is dropped along
                    // with everything after it.
                    if (byteArr[i] >= 224)
                    {
                        if ((length - i) < 3)
                        {
                            myResult = System.Text.Encoding.Default.GetString(byteArr, 0, i);
                            myResult += tailString;
                            break;
                        }
                        else
                        {
                            i = i - 2;
                            myResult = System.Text.Encoding.Default.GetString(byteArr, 0, i + 3);
                            myResult += tailString;
                            break;
                        }
                    }
                    else if (byteArr[i] >= 192)
                    {
                        if ((length - i) < 2)
                        {
                            myResult = System.Text.Encoding.Default.GetString(byteArr, 0, i);
                            myResult += tailString;
                            break;
                        }
                        else
                        {
                            i--;
                            myResult = System.Text.Encoding.Default.GetString(byteArr, 0, i + 2);
                            myResult += tailString;
                            break;
                        }
                    }
                    else if (byteArr[i] < 128)
                    {
                        // Example: 40 ASCII characters with length 32 and no tail. The scan starts
                        // at i = 32, so length - i = 0 and exactly 32 bytes are kept.
                        if ((length - i) == 0)
                        {
                            myResult = System.Text.Encoding.Default.GetString(byteArr, 0, i);
                            myResult += tailString;
                            break;
                        }
                        else
                        {
                            // With a tail, i is below length, so the ASCII byte at i is kept too,
                            // giving i + 1 bytes before the tail.
                            myResult = System.Text.Encoding.Default.GetString(byteArr, 0, i + 1);
                            myResult += tailString;
                            break;
                        }
                    }
                }
            }
            return myResult;
        }

        /// <summary>
        /// AES 加密
        /// </summary>
        /// <param name="fs">加密结果写入的目标流</param>
        /// <param name="decryptKey">密钥</param>
        /// <returns></returns>
        public static CryptoStream AES_EncryptStrream(Stream fs, string decryptKey)
        {
            decryptKey = GetSubString(decryptKey, 32, "");

            // The returned stream is in write mode and belongs to the caller. The caller must call
            // FlushFinalBlock or dispose it to write the last padded block, as AES_EncryptFile
            // does.
            RijndaelManaged rijndaelCipher = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(decryptKey),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            //创建加密变换器
            ICryptoTransform desDecrypt = rijndaelCipher.CreateEncryptor();

            //创建输出流对象并进行AES加密
            return new CryptoStream(fs, desDecrypt, CryptoStreamMode.Write);
        }

        /// <summary>
        /// AES 流加密
        /// </summary>
        /// <param name="stream">源</param>
        /// <param name="destStream">目标</param>
        /// <param name="decryptKey">密钥</param>
        public static bool AesEncrypt(Stream stream, Stream destStream, string decryptKey)
        {
            // The read-mode wrapper encrypts as it is read, so copying it out 1 KB at a time
            // writes ciphertext to destStream, with the padding added when the source runs out.
            var newStream = AesEncrypt(stream, decryptKey);
            if (newStream == null) return false;

            int bufferSize = 1024;
            byte[] readBuffer = new byte[bufferSize];

            int count = -1;
            while ((count = newStream.Read(readBuffer, 0, bufferSize)) > 0)
                destStream.Write(readBuffer, 0, count);
            return true;
        }

        /// <summary>
        /// AES 流加密
        /// </summary>
        /// <param name="stream">源</param>
        /// <param name="decryptKey">密钥</param>
        public static Stream AesEncrypt(Stream stream, string decryptKey)
        {
            // Reading the returned stream to its end gives the ciphertext of the source stream;
            // the caller owns and disposes it.
            decryptKey = GetSubString(decryptKey, 32, "");

            RijndaelManaged rijndaelCipher = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(decryptKey),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            //创建加密变换器
            ICryptoTransform desDecrypt = rijndaelCipher.CreateEncryptor();

            //创建输出流对象并进行AES加密
            return new CryptoStream(stream, desDecrypt, CryptoStreamMode.Read);
        }

        /// <summary>
        /// AES 流解密
        /// </summary>
        /// <param name="stream"></param>
        public static Stream AesDecrypt(Stream stream, string decryptKey)
        {
            // Checking Length needs a seekable stream. An empty one gives null instead of a
            // decrypting wrapper.
            if (stream.Length == 0)
            {
                return null;
            }

            decryptKey = GetSubString(decryptKey, 32, "");

            RijndaelManaged rijndaelCipher = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(decryptKey),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            //创建解密变换器
            ICryptoTransform desDecrypt = rijndaelCipher.CreateDecryptor();

            //创建输出流对象并进行AES解密
            return new CryptoStream(stream, desDecrypt, CryptoStreamMode.Read);
        }

        /// <summary>
        /// AES 流解密
        /// </summary>
        /// <param name="fs">源</param>
        /// <param name="decryptKey">密钥</param>
        /// <returns></returns>
        public static CryptoStream AES_DecryptStream(Stream fs, string decryptKey)
        {
            // Same key reduction as the other AES methods, so files written by AES_EncryptFile can
            // be read back with the same key string.
            decryptKey = GetSubString(decryptKey, 32, "");

            RijndaelManaged rijndaelCipher = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(decryptKey),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            //创建解密变换器
            ICryptoTransform desDecrypt = rijndaelCipher.CreateDecryptor();

            //创建输出流对象并进行AES解密
            return new CryptoStream(fs, desDecrypt, CryptoStreamMode.Read);
        }

        /// <summary>
        /// AES 文件加密
        /// </summary>
        /// <param name="InputFile">源文件路径</param>
        /// <param name="OutputFile">目标文件路径</param>
        /// <param name="decryptKey">密钥</param>
        public static bool AES_EncryptFile(string InputFile, string OutputFile, string decryptKey)
        {
            using (var fs = File.Open(InputFile, FileMode.Open, FileAccess.Read))
            using (var fout = File.Open(OutputFile, FileMode.Create, FileAccess.Write))
            {
                // The encrypting wrapper writes into fout, and plaintext read from fs is pushed
                // through it.
                CryptoStream desStreamD = AES_EncryptStrream(fout, decryptKey);

                int bufferSize = 1024;
                byte[] readBuffer = new byte[bufferSize];

                int count = -1;
                while ((count = fs.Read(readBuffer, 0, bufferSize)) > 0)
                    desStreamD.Write(readBuffer, 0, count);
                // Writes the final padded block before fout is closed. For example, a 1000-byte
                // file becomes 1008 bytes.
                desStreamD.FlushFinalBlock();

                return true;
            }
        }

        /// <summary>
        /// 对文件AES解密
        /// </summary>
        /// <param name="InputFile">源文件</param>
        /// <param name="OutputFile">解密后的目标文件</param>
        /// <param name="decryptKey">密钥</param>
        public static bool AES_DecryptFile(string InputFile, string OutputFile, string decryptKey)
        {
            using (var fs = File.Open(InputFile, FileMode.Open, FileAccess.Read))
            using (var fout = File.Open(OutputFile, FileMode.Create, FileAccess.Write))
            {
                // Decryption happens while reading from fs; the padding is removed when the
                // wrapper reaches the end of the file.
                CryptoStream desStreamD = AES_DecryptStream(fs, decryptKey);

                int bufferSize = 1024;
                byte[] readBuffer = new byte[bufferSize];

                int count = -1;
                // Each chunk read is plaintext and can be written straight to fout.
                while ((count = desStreamD.Read(readBuffer, 0, bufferSize)) > 0)
                    fout.Write(readBuffer, 0, count);

                return true;
            }
        }

        #endregion

        #region Base64
        /// <summary>
        /// Base64编码
        /// </summary>
        /// <param name="str">编码字符串</param>
        public static string Base64Encrypt(string str)
        {
            // The text is encoded as UTF-8 first, so Base64Decrypt must decode with UTF-8 to get
            // the same text back.
            var sendstr = System.Text.Encoding.UTF8.GetBytes(str);
            return Convert.ToBase64String(sendstr);
        }

        /// <summary>
        /// Base64解码
        /// </summary>
        /// <param name="str">解码字符串</param>
        public static string Base64Decrypt(string str)
        {
            byte[] strBytes = Convert.FromBase64String(str);
            // The decoded text is trimmed, so leading and trailing whitespace in the original is
            // lost.
            return System.Text.Encoding.UTF8.GetString(strBytes).Trim();
        }
        #endregion

        #region MD5
        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="input">要加密的明文</param>
        public static string GetMD5_32(string input)
        {
            string cl = input;
            string pwd = "";
            var md5 = new MD5CryptoServiceProvider();

            // The 16-byte digest becomes 32 lowercase hex characters, two per byte.
            byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(cl));
            for (int i = 0; i < s.Length; i++)
            {
                // 将得到的字符串使用十六进制类型格式。格式后的字符是小写字母，如果使用大写（X）则格式后的字符是大写字符 
                pwd = pwd + s[i].ToString("x2");

            }
            return pwd;
        }

        public static string GetMD5_16(string input)
        {
            // Takes characters 8 to 23, the middle 16 of the 32-character hex digest.
            return GetMD5_32(input).Substring(8, 16);
        }

        public static string GetMD5_8(string input)
        {
            // Takes characters 8 to 15 of the hex digest; EncryptString relies on this 8-character
            // result as a DES key.
            return GetMD5_32(input).Substring(8, 8);
        }

        public static string GetMD5_4(string input)
        {
            // Takes characters 8 to 11 of the hex digest.
            return GetMD5_32(input).Substring(8, 4);
        }

        /// <summary>
        /// Gives the same 32-character lowercase hex string as GetMD5_32, built with a
        /// StringBuilder.
        /// </summary>
        public static string MD5EncryptHash(string input)
        {
            var _md5 = new MD5CryptoServiceProvider();
            byte[] hashBits = _md5.ComputeHash(Encoding.UTF8.GetBytes(input));

            var sb = new StringBuilder();
            foreach (var item in hashBits)
            {
                sb.Append(item.ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Appends the hex MD5 of a file's contents as a tail marker unless the file already ends
        /// with one, and returns true in both cases.
        /// </summary>
        public static bool AddMd5(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            var MD5File = File.ReadAllBytes(path);

            int count = 0;
            // Checks the bytes at positions Length-1, -3, -5 and -7 against (i - 1) / 2. For
            // example, with Length 100 it expects 49, 48, 47 and 46 at indexes 99, 97, 95 and 93.
            for (int i = MD5File.Length - 1; i >= MD5File.Length - 7; i -= 2)
            {
                if (MD5File[i] != (i - 1) / 2)
                    break;
                count++;
            }
            // All four positions matched, so the file counts as already stamped and is not
            // rewritten.
            if (count > 3)
                return true;

            var md5 = Md5Buffer(MD5File, 0, MD5File.Length);
            if (md5 == null)
                return false;

            var counter = new List<byte>();
            // The 32 hex characters become 32 bytes. Each is followed by a zero, and 0 and 8 are
            // added at the end, which makes 66 bytes.
            var md5Bytes = Encoding.Default.GetBytes(md5);
            foreach (var v in md5Bytes)
            {
                counter.Add(v);
                counter.Add(0);
            }
            counter.AddRange(new byte[] { 0, 8 });

            using (var fs = File.Open(path, FileMode.Open, FileAccess.Write))
            {
                // Writing starts at the last existing byte, which is overwritten, so the file
                // grows by 65 bytes.
                fs.Position = fs.Length - 1;
                fs.Write(counter.ToArray(), 0, counter.Count);
                return true;
            }
        }

        /// <summary>
        /// Reports whether the file ends in a marker and whether the stored digest agrees with a
        /// hash of everything before its last 15 bytes.
        /// </summary>
        public static bool CheckMd5(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            var MD5File = File.ReadAllBytes(path);
            // Files under 16 bytes are rejected at once.
            if (MD5File.Length < 16)
                return false;

            int count = 0;
            for (int i = MD5File.Length - 1; i >= MD5File.Length - 7; i -= 2)
            {
                if (MD5File[i] != (i - 1) / 2)
                    break;
                count++;
            }
            // At least the last byte must match the (i - 1) / 2 pattern before the digest is
            // compared.
            if (count < 1)
                return false;

            // The hash covers every byte except the last 15.
            var md5 = Md5Buffer(MD5File, 0, MD5File.Length - 15);
            if (md5 == null)
                return false;

            var md5Bytes = Encoding.Default.GetBytes(md5);

            // The loop runs once, at i = Length-15. There (i + 14 - Length) / 2 is -1 / 2, which
            // C# truncates to 0, so that byte is compared with md5Bytes[0].
            for (int i = MD5File.Length - 15; i < MD5File.Length - 14; i = i + 2)
            {
                if (MD5File[i] != md5Bytes[(i + 14 - MD5File.Length) / 2])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the lowercase hex MD5 of count bytes starting at index.
        /// </summary>
        private static string Md5Buffer(byte[] MD5File, int index, int count)
        {
            byte[] hashBits = new MD5CryptoServiceProvider().ComputeHash(MD5File, index, count);

            var sb = new StringBuilder();
            foreach (var item in hashBits)
            {
                sb.Append(item.ToString("x2"));
            }

            return sb.ToString();

        }
        #endregion

        #region SHA256

        /// <summary>
        /// SHA256函数
        /// </summary>
        /// <param name="str">原始字符串</param>
        /// <returns>SHA256加密后的字符串</returns>
        public static string SHA256(string str)
        {
            // Hashes the UTF-8 bytes and returns 64 lowercase hex characters.
            byte[] SHA256Data = Encoding.UTF8.GetBytes(str);

            using (SHA256Managed Sha256 = new SHA256Managed())
            {
                byte[] Result = Sha256.ComputeHash(SHA256Data);

                var sb = new StringBuilder();
                foreach (var item in Result)
                {
                    sb.Append(item.ToString("x2"));
                }

                return sb.ToString();
            }
        }

        #endregion

        #region XML字符加密
        /// <summary>
        /// 加密
        /// </summary>
        public static string EncryptString(string input)
        {
            // The text is URL-encoded before encryption and the Base64 result is URL-encoded
            // again, because Base64 can contain '+', '/' and '='. The 8 hex characters from
            // GetMD5_8 are 8 UTF-8 bytes, the DES key length.
            var pass = HttpUtility.UrlEncode(input, Encoding.UTF8);
            pass = DesEncrypt(pass, GetMD5_8(Keys.ToString()));
            return HttpUtility.UrlEncode(pass, Encoding.UTF8);
        }

        /// <summary>
        /// 解密
        /// </summary>
        public static string DecryptString(string input, bool throwException)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            try
            {
                // The input goes to DesDecrypt as Base64 unchanged, and only the decrypted text is
                // URL-decoded.
                var pass = DesDecrypt(input, GetMD5_8(Keys.ToString()));
                return HttpUtility.UrlDecode(pass, Encoding.UTF8);
            }
            catch (Exception exp)
            {
                // With throwException false, a failure inside the try gives null. DesDecrypt
                // itself gives an empty string rather than throwing.
                if (throwException)
                    throw exp;
                return null;
            }
        }

        public static string AddMD5Profix(string input)
        {
            // Puts the 32-character hex MD5 of input in front of it, which is the form
            // ValidateValue checks.
            return GetMD5_32(input) + input;
        }

        public static string RemoveMd5Profix(string input)
        {
            // Strings of 32 characters or fewer are returned as they are, because they have no
            // payload after a prefix.
            if (input.Length <= 32)
                return input;
            return input.Remove(0, 32);
        }

        public static bool ValidateValue(string input)
        {
            if (string.IsNullOrEmpty(input) || input.Length < 32)
                return false;
            // The text after the first 32 characters is hashed again and compared with the stored
            // prefix, which round-trips values made by AddMD5Profix.
            var md5 = input.Substring(32, input.Length - 32);
            return GetMD5_32(md5) == input.Substring(0, 32);
        }
        #endregion
    }
}
