/*
 * Holds settings for an install package and adds Stream extensions. The extensions push
 * InstallPackgeHelper.KEY through DES CryptoStreams or compare a stream's leading bytes with fixed
 * sequences. The CryptoStreams are never disposed, so the wrapped stream stays open, and every
 * method works from the stream's current position and moves it. Encrypt and Encrypt2 write
 * encrypted bytes into the stream, while Decrypt and Decrypt2 read decrypted bytes back into the
 * KEY array itself, replacing its contents.
 */
using System;
using System.Collections.Concurrent;
using System.IO;

using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using System.Windows;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.IO.Compression;
using RaldaZa.QD2013.Model.SQLModel;
using System.Security.Cryptography;


namespace RaldaZa.QD2013.QDCommon.Utils
{
    public class RaldaZaInstallPackge
    {
        public string Token { get; set; }
        public string Version { get; set; }
        public string Package1 { get; set; }
        public string Package2 { get; set; }
        public string Package3 { get; set; }
    }
    public static class CryptoStreamExtensions
    {
        public static void Encrypt(this Stream s)
        {
            SymmetricAlgorithm des = new DESCryptoServiceProvider();
            des.Key = InstallPackgeHelper.KEY;
            des.IV = InstallPackgeHelper.KEY;

            CryptoStream cryStream = new CryptoStream(s, des.CreateEncryptor(), CryptoStreamMode.Write);
            cryStream.Write(InstallPackgeHelper.KEY, 0, InstallPackgeHelper.KEY.Length);
            cryStream.Write(InstallPackgeHelper.KEY, 0, InstallPackgeHelper.KEY.Length);
            // Writing KEY twice and then calling FlushFinalBlock pads and emits the last block, so
            // s receives all of the encrypted bytes.
            cryStream.FlushFinalBlock();
        }
        public static void Decrypt(this Stream s)
        {
            SymmetricAlgorithm des = new DESCryptoServiceProvider();
            byte[] crypkey = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            byte[] virkey = new byte[] { 8, 7, 6, 5, 4, 3, 2, 1 };
            des.Key = crypkey;
            des.IV = virkey;

            // In read mode the CryptoStream pulls its input from s, so each Read advances s and
            // fills KEY from the start with what it decrypts.
            CryptoStream cryStream = new CryptoStream(s, des.CreateDecryptor(), CryptoStreamMode.Read);
            cryStream.Read(InstallPackgeHelper.KEY, 0, InstallPackgeHelper.KEY.Length);
            cryStream.Read(InstallPackgeHelper.KEY, 0, InstallPackgeHelper.KEY.Length);
 
        }

        public static void Encrypt2(this Stream s)
        {
            SymmetricAlgorithm des = new DESCryptoServiceProvider();
            byte[] crypkey = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            byte[] virkey = new byte[] { 8, 7, 6, 5, 4, 3, 2, 1 };
            des.Key = crypkey;
            des.IV = virkey;
            CryptoStream cryStream = new CryptoStream(s, des.CreateEncryptor(), CryptoStreamMode.Write);

            cryStream.Write(InstallPackgeHelper.KEY, 0, InstallPackgeHelper.KEY.Length);
            // One padded pass over KEY is written at the stream's current position.
            cryStream.FlushFinalBlock();
        }

        public static void Decrypt2(this Stream s)
        {
            SymmetricAlgorithm des = new DESCryptoServiceProvider();
            byte[] crypkey = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            byte[] virkey = new byte[] { 8, 7, 6, 5, 4, 3, 2, 1 };
            des.Key = crypkey;
            des.IV = virkey;
            CryptoStream cryStream = new CryptoStream(s, des.CreateDecryptor(), CryptoStreamMode.Read);
            cryStream.Read(InstallPackgeHelper.KEY, 0, InstallPackgeHelper.KEY.Length);
        }
        public static bool IsXmlFile(this Stream s)
        {
            // Streams shorter than eight bytes give false without any reading; Length needs a
            // seekable stream.
            if (s.Length < 8)
            {
                return false;
            }
            // Decrypt2 and Encrypt2 both move the position, and Encrypt2 writes to s. The eight
            // compared bytes therefore come from wherever Decrypt2 left the position, and s must
            // be both readable and writable.
            s.Decrypt2();
            var firstBytes = new Byte[8];
            s.Read(firstBytes, 0, 8);
            s.Encrypt2();
            return firstBytes[0] == 60
                && firstBytes[1] == 255
                && firstBytes[2] == 120
                && firstBytes[3] == 0
                && firstBytes[4] == 109
                && firstBytes[5] == 0
                && firstBytes[6] == 108
                && firstBytes[7] == 0;
        }
        public static bool IsZipFile(this Stream s)
        {
            if (s.Length < 10)
            {
                return false;
            }
            var firstBytes = new Byte[10];
            // Ten bytes are read from the current position, which is not restored afterwards, and
            // compared with a fixed sequence; streams shorter than that give false without a read.
            s.Read(firstBytes, 0, 10);
            return firstBytes[0] == 0
                && firstBytes[1] == 0
                && firstBytes[2] == 0
                && firstBytes[3] == 0
                && firstBytes[4] == 168
                && firstBytes[5] == 171
                && firstBytes[6] == 104
                && firstBytes[7] == 222
                && firstBytes[8] == 167
                && firstBytes[9] == 103;
        }
    }
}
