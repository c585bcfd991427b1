/*
 * Extension methods that serialize an XElement to bytes, run them through a CfgProcessor's Encode,
 * and write the result to a file.
 */
using System.IO;
using System.Xml.Linq;
using System.Security.Cryptography;
using RaldaZa.QD2013.QDCommon.Security.CfgCrypto;



namespace RaldaZa.QD2013.QDCommon.Security
{
    public static class CfgRwHelper
    {
        public static void SaveEncode(this XElement element, string path, CfgProcessor ecoder)
        {
            // A relative path resolves against the current working directory.
            string pth = Path.GetFullPath(path);
            using (MemoryStream mStream = new MemoryStream())
            {
                element.Save(mStream, SaveOptions.OmitDuplicateNamespaces);
                // Save leaves the stream position at the end, so rewind before reading the bytes
                // back.
                mStream.Seek(0, SeekOrigin.Begin);
                byte[] buffer = new byte[mStream.Length];
                mStream.Read(buffer, 0, buffer.Length);
                byte[] encodeBuffer = ecoder.Encode(buffer);

                // File.Create truncates any existing file at that path.
                FileStream fStream = File.Create(pth);
                fStream.Write(encodeBuffer, 0, encodeBuffer.Length);
                fStream.Close();
                mStream.Close();
            }
        }

        public static void SaveEncode(this XElement element,string path)
        {
            // Uses the DefaultCfgProc returned by the inherited static Current.
            SaveEncode(element, path, DefaultCfgProc.Current);
        }
    }
}
