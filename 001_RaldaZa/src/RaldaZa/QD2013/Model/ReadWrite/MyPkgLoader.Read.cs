using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Framework.Core.Zip.Zip;
using System;
using System.IO;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    internal partial class MyPkgLoader
    {
        /// <summary>
        /// Reads a project package: an XML main file goes to DefaultReadFrom as a whole; a zip
        /// package is opened, its main entry must unlock with the package password, and then
        /// every entry is handed to ReadFromEx by name and comment. The option's handler, when
        /// set, sees each entry first and can stop the default reading of it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool ReadFrom(Stream stream, IMyGReader gReader, PkgReadOption option = null)
        {
            Guard.Assert(gReader != null, "gReader != null");
            if (!IsPackFile(stream))
            {
                return false;
            }
            if (MyPgkUtils.IsXmlForamt(stream))
            {
                stream.Seek(0L, SeekOrigin.Begin);
                return gReader.DefaultReadFrom(stream);
            }
            stream.Seek(0L, SeekOrigin.Begin);
            using (ZipFile file = new ZipFile(stream))
            {
                file.ParallelDeflateThreshold = -1L;
                ZipEntry mainEntry = GetMainEntry(file);
                if (mainEntry == null || !SetPwdOfZipEnt(file, mainEntry))
                {
                    return false;
                }
                foreach (ZipEntry entry in file)
                {
                    bool isContinueDefalutReader = true;
                    if (option != null && option.Readhandler != null)
                    {
                        option.Readhandler(entry, entry.FileName, entry.Comment, ref isContinueDefalutReader);
                    }
                    if (isContinueDefalutReader)
                    {
                        gReader.ReadFromEx(entry.FileName, entry.Comment, new ZipEntryPack(entry, file));
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The entry that holds the project itself, written under Document.FileFlag; null when
        /// the package has none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZipEntry GetMainEntry(ZipFile file)
        {
            foreach (ZipEntry entry in file)
            {
                if (string.Equals(entry.FileName, Document.FileFlag, StringComparison.OrdinalIgnoreCase))
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the entry the package's current password and reports whether it can then be
        /// read; a wrong password or a damaged entry gives false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SetPwdOfZipEnt(ZipFile zip, ZipEntry entry)
        {
            if (zip == null || entry == null)
            {
                return false;
            }
            try
            {
                entry.Password = zip.Password;
                using (Stream probe = new MemoryStream())
                {
                    entry.Extract(probe);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The package information written at the head of a package stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static QPackInfo GetPackInfo(Stream stream)
        {
            using (stream)
            {
                return QPackageUtils.GetPackInfo(stream);
            }
        }

        /// <summary>
        /// Unpacks the main entry of a project package into memory and hands it to action from
        /// its start; nothing is called when the file is no package or the entry does not unlock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ExtractJjMainFile(string file, Action<Stream> action)
        {
            if (!IsNewJjFile(file))
            {
                return;
            }
            using (ZipFile zip = new ZipFile(file))
            {
                zip.ParallelDeflateThreshold = -1L;
                ZipEntry mainEntry = GetMainEntry(zip);
                if (mainEntry == null || !SetPwdOfZipEnt(zip, mainEntry))
                {
                    return;
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    mainEntry.Extract(stream);
                    stream.Seek(0L, SeekOrigin.Begin);
                    action(stream);
                }
            }
        }
    }
}
