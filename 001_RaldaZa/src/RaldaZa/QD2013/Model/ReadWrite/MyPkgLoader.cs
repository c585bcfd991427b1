/*
 * Probes and opens the newer package format. IsPackFile inspects the first bytes of a seekable
 * stream. IsNewJjFile and GetJjMainCrc then open the content as a ZipFile, find the main entry
 * with GetMainEntry and try to unlock it with SetPwdOfZipEnt. ReadFrom(string) opens the file and
 * hands the stream to the stream overload, and the XML check is delegated to OldJjPkgLoader.
 */
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Framework.Core.Zip.Zip;
using System;
using System.IO;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    internal partial class MyPkgLoader
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNewJjFile(Stream stream)
        {
            bool result = false;
            // This needs more than 10 bytes, while IsPackFile accepts exactly 10, so a 10-byte
            // stream is rejected here.
            if ((stream != null) && (stream.Length >10L))
            {
                bool isPk = IsPackFile(stream);
                if (isPk)
                {
                    // IsPackFile moved the position while reading the header, and the zip reader
                    // must start at byte 0.
                    stream.Seek(0L, SeekOrigin.Begin);
                    // Any failure while opening or unlocking the zip, such as a corrupt archive,
                    // leaves result false.
                    try
                    {
                        using (ZipFile file = new ZipFile(stream))
                        {
                            file.ParallelDeflateThreshold = -1L;
                            ZipEntry mainEntry = GetMainEntry(file);
                            if (mainEntry != null)
                            {
                                // The stream counts as the new format only if a main entry exists
                                // and can be unlocked.
                                result = SetPwdOfZipEnt(file, mainEntry);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNewJjFile(string file)
        {
            // A missing or unreadable file gives false rather than an exception, and the stream is
            // closed either way.
            try
            {
                using (Stream stream = new FileInfo(file).OpenRead())
                {
                    return IsNewJjFile(stream);
                }
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsXmlFormatOfJjMainFile(string file)
        {
            return OldJjPkgLoader.IsXmlFormatOfJjMainFile(file);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetJjMainCrc(string file)
        {
            long hCheckCode = 0L;
            FileInfo fileInfo = new FileInfo(file);
            // A missing file throws FileNotFoundException. A non-pack file, including any file
            // under 10 bytes, throws a plain Exception, so callers must handle both.
            if (!fileInfo.Exists)
            {
                throw new FileNotFoundException("未找到文件：" + file);
            }
            bool isPack = false;
            if (fileInfo.Length >= 10L)
            {
                using (Stream headStream = fileInfo.OpenRead())
                {
                    isPack = IsPackFile(headStream);
                }
            }
            if (!isPack)
            {
                throw new Exception("合法的计价文件：" + file);
            }
            using (ZipFile file2 = new ZipFile(file))
            {
                file2.ParallelDeflateThreshold = -1L;
                ZipEntry mainEntry = GetMainEntry(file2);
                if ((mainEntry != null) && SetPwdOfZipEnt(file2, mainEntry))
                {
                    // The CRC is masked to its low 32 bits as a non-negative long, so a
                    // sign-extended -1 becomes 4294967295. The method returns 0 when the main
                    // entry is missing or can't be unlocked.
                    hCheckCode = mainEntry.Crc & 0xFFFFFFFFL;
                }
            }
            return hCheckCode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsPackFile(Stream fs)
        {
            if ((((fs == null) || !fs.CanRead) || !fs.CanSeek) || (fs.Length < 10L))
            {
                return false;
            }
            bool isXmlFormat = false;
            fs.Seek(0L, SeekOrigin.Begin);
            ResourceData resData = new ResourceData(fs);
            if (!resData.Eof)
            {
                // XML content counts as a pack. Otherwise the first 16-bit value must be 0x4B50,
                // or 0x5ADA followed by the byte 0xA4. Short-circuit evaluation reads that byte
                // only when the value is 0x5ADA.
                isXmlFormat = resData.IsXmlFomat;
                if (!isXmlFormat)
                {
                    ushort num = resData.GetUInt16();
                    if ((num != 0x4b50) && ((num != 0x5ada) || (resData.GetByte() != 0xa4)))
                    {
                        return isXmlFormat;
                    }
                }
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool ReadFrom(string filePath, IMyGReader gReader, PkgReadOption option = null)
        {
            Guard.Assert(gReader != null, "gWriter != null");
            FileInfo fileInfo = new FileInfo(filePath);
            // Missing files and files under 10 bytes return false without being opened.
            if (fileInfo.Exists && (fileInfo.Length >= 10L))
            {
                using (Stream stream = fileInfo.OpenRead())
                {
                    return this.ReadFrom(stream, gReader, option);
                }
            }
            return false;
        }
    }
}
