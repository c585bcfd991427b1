using RaldaZa.Framework.Core.Zip.Zip;
using System;
using System.Collections.Generic;
using System.IO;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    internal partial class OldJjPkgLoader
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool SetPwdOfZipEnt(ZipFile zip, ZipEntry entry)
        {
            return MyPkgLoader.SetPwdOfZipEnt(zip, entry);
        }

        /// <summary>
        /// Opens an old-format package (main file QXMLMain.xml), unlocks the main file with the
        /// known keys and hands it, unpacked into memory, to action. A missing or too short file,
        /// or a main file no key unlocks, calls nothing; a file that is no zip throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ExtractJjMainFile(string file, Action<Stream> action)
        {
            FileInfo info = new FileInfo(file);
            if (!info.Exists || info.Length < 10L)
            {
                return;
            }
            try
            {
                using (ZipFile zip = new ZipFile(file))
                {
                    foreach (ZipEntry entry in zip)
                    {
                        if (!IsMain(entry.FileName, entry.Comment))
                        {
                            continue;
                        }
                        byte[] keyBytes = null;
                        IList<byte[]> keyList = MyKeys ?? new byte[0][];
                        if (!TestPack2(zip, entry, ref keyBytes, ref keyList))
                        {
                            return;
                        }
                        using (MemoryStream stream = new MemoryStream())
                        {
                            entry.Extract(stream);
                            stream.Seek(0L, SeekOrigin.Begin);
                            action(stream);
                        }
                        return;
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// True when the main file of an old-format package is in the XML format.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsXmlFormatOfJjMainFile(string file)
        {
            bool isXml = false;
            ExtractJjMainFile(file, stream => isXml = stream.IsXmlFormat());
            return isXml;
        }
    }
}
