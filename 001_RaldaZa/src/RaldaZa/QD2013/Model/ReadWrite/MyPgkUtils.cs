/*
 * Static entry points for package files that create a MyPkgLoader or MyPkgSaver for each call and
 * pass the work on. Reading works from a path or a stream, and several path overloads check that
 * the file exists, returning false, null or QPackInfo.UnKnown instead of opening a missing file.
 * Format probes are delegated to MyPkgLoader. Main-file extraction and the XML check try
 * OldJjPkgLoader first and fall back after it. TryLoadByRg and TrySaveByRg offer the same load and
 * save as extension methods on the object itself.
 */
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Security;
using System;
using System.IO;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    public static partial class MyPgkUtils
    {
        /// <summary>
        /// Fills the caller's obj from the stream. option may be null and is passed on unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool OldReadFrom(Stream stream, IMyGReader obj, PkgReadOption option = null)
        {
            return new MyPkgLoader().ReadFrom(stream, obj, option);
        }

        /// <summary>
        /// Returns false without reading when the file is missing or shorter than 10 bytes, and
        /// closes the file afterwards (see MyPkgLoader.ReadFrom).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool OldReadFrom(string filePath, IMyGReader obj, PkgReadOption option = null)
        {
            return new MyPkgLoader().ReadFrom(filePath, obj, option);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SaveTo(IMyGWriter obj,string filePath, PkgSaveOption option = null)
        {
            // Both branches reach the same MyPkgSaver overload, because the two-argument call just
            // uses its default null option.
            if (option == null)
            {
                return new MyPkgSaver().SaveTo(obj, filePath);
            }
            else
            {
                return new MyPkgSaver().SaveTo(obj, filePath, option);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static QPackInfo GetPackInfo(string file)
        {
            // A missing file gives QPackInfo.UnKnown. An existing one is opened and the open
            // stream is handed to the loader.
            Guard.Assert(file != null);
            FileInfo info = new FileInfo(file);
            if (info.Exists)
            {
                return MyPkgLoader.GetPackInfo(info.OpenRead());
            }
            return QPackInfo.UnKnown;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static QPackInfo GetPackInfo(Stream stream)
        {
            return MyPkgLoader.GetPackInfo(stream);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsNewJjFile(Stream stream)
        {
            return MyPkgLoader.IsNewJjFile(stream);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsNewJjFile(string file)
        {
            return MyPkgLoader.IsNewJjFile(file);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsXmlForamt(Stream fs)
        {
            // Null, unreadable or unseekable streams, and streams under 10 bytes, are not probed,
            // so a 9-byte file gives false.
            if ((((fs == null) || !fs.CanRead) || !fs.CanSeek) || (fs.Length<10L))
            {
                return false;
            }
            bool isXmlFormat = false;
            // Rewinding first makes the result independent of where the caller left the stream.
            fs.Seek(0L, SeekOrigin.Begin);
            ResourceData resData = new ResourceData(fs);
            if (!resData.Eof)
            {
                isXmlFormat = resData.IsXmlFomat;
            }
            return isXmlFormat;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsXmlFormatOfJjMainFile(string file)
        {
            // The older loader's answer wins. The raw file is probed for XML content only when
            // that answer is no.
            if (MyPkgLoader.IsXmlFormatOfJjMainFile(file))
            {
                return true;
            }
            FileInfo info = new FileInfo(file);
            if ((!info.Exists) || (info.Length<10L))
            {
                return false;
            }
            using (Stream stream = info.OpenRead())
            {
                return IsXmlForamt(stream);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ExtractJjMainFile(string file, Stream stream)
        {
            bool ret = false;
            // The older format is tried first, and ret turns true only if that loader invokes the
            // callback with the main file's content.
            OldJjPkgLoader.ExtractJjMainFile(file, delegate (Stream st) {
                // The content is written at the target's current position, and the target is then
                // rewound for the caller.
                st.CopyTo(stream);
                stream.Seek(0L, SeekOrigin.Begin);
                ret = true;
            });
            if (!ret)
            {
                // Fallback to the newer package format, copying into the target the same way.
                MyPkgLoader.ExtractJjMainFile(file, delegate (Stream st) {
                    st.CopyTo(stream);
                    stream.Seek(0L, SeekOrigin.Begin);
                });
            }
            // Success is judged by the target's length, which must exceed 10 bytes.
            return (stream.Length > 10L);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static T TryRead<T>(string file, PkgReadOption option = null) where T : RaldaZa.Framework.Core.QObject, IMyGReader, new()
        {
            FileInfo info = new FileInfo(file);
            if (!info.Exists)
            {
                // A missing file gives default(T), which is null because T is a class derived from
                // QObject.
                return default(T);
            }
            // The opened stream is closed by the stream overload.
            return TryRead<T>(info.OpenRead(), option);
        }

        /// <summary>
        /// Reads a new T from the package stream, which is closed afterwards; null when the
        /// stream holds no readable package.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static T TryRead<T>(Stream stream, PkgReadOption option = null) where T : RaldaZa.Framework.Core.QObject, IMyGReader, new()
        {
            using (stream)
            {
                T obj = new T();
                return new MyPkgLoader().ReadFrom(stream, obj, option) ? obj : default(T);
            }
        }

        /// <summary>
        /// Extension form that loads into an existing object. It returns false when the file is
        /// missing or under 10 bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool TryLoadByRg<T>(this T obj,string file, PkgReadOption option = null) where T : RaldaZa.Framework.Core.QObject, IMyGReader
        {
            return new MyPkgLoader().ReadFrom(file, obj, option);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool TrySaveByRg<T>(this T obj, string file, PkgSaveOption option = null) where T : IMyGWriter
        {
            // option may be null, and MyPkgSaver.SaveTo treats null as its default.
            return new MyPkgSaver().SaveTo(obj, file, option);
        }
    }
}
