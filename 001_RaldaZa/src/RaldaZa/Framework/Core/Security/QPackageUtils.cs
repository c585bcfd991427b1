/*
 * Reads and writes the program's package files, which are zip archives whose entries may be plain
 * or encrypted with a key. DeKeyStream checks whether a stream starts with "PK": if so it passes
 * the stream through unchanged, otherwise it reads a key header and gives the caller a decrypted
 * stream. OpenPackFile walks the archive, picks the project entry and decides which key bytes to
 * set as the zip password before passing a ZipEntryPack to the caller. SavePackFile lets the
 * caller add entries through ZipPackWriter, then adds checksum entries and appends a JSON footer.
 * Many helpers rewind streams after peeking, so they need seekable streams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RaldaZa.Framework.Core.Extension;
using RaldaZa.Framework.Core.Zip;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Framework.Core.Zip.Zip;
using BD;
using RaldaZa.Lib;
using RaldaZa.Lib.Log;

namespace RaldaZa.Framework.Core.Security
{
    public static partial class QPackageUtils
    {
        /// <summary>
        /// Thrown when the way a package is encrypted cannot be determined.
        /// </summary>
        public class QPackException : Exception
        {
            public QPackException(string message) : base(message)
            {
            }
        }

        #region Key Header
        private static string HeaderTag()
        {
            // The same literal is compared in TestIsOldAes, so the two must change together.
            return "4849lk33490954ox";
        }
        private static string CryptTag()
        {
            return "CRYPT_KEY_PLACEHOLDER";
        }

        /// <summary>
        /// 第二代头信息
        /// </summary>
        /// <returns></returns>
        private static string HeaderTag2()
        {
            return "4849LK33490954O2";
        }

        /// <summary>
        /// 2017头信息
        /// </summary>
        /// <returns></returns>
        private static string HeaderTag3()
        {
            // WriteKeyHeader3 writes this tag with WriteString, not with the fixed-width WriteK
            // used for the first-generation tag.
            return "HZ_PACK_TAG_KEY90";
        }

        /// <summary>
        /// 读取密钥头
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static KeyHeader ReadKeyHeader(Stream stream)
        {
            // The old layout is three fixed 16-unit fields: tag, original key, entry key. The tag
            // is read only to move past it and is never compared.
            var tag = stream.ReadK(16);
            return new KeyHeader {OrKey = stream.ReadK(16), Key = stream.ReadK(16)};
        }

        public static string GetNewCacheFile()
        {
            // Example: an uppercase GUID beginning "0F8FAD5B-D9CB-46..." keeps its first 16
            // characters. Their CRC32 is written as decimal digits and prefixed with "zp".
            var uniqKey = Guid.NewGuid().ToString().ToUpper();
            var uniqKey2 = uniqKey.Substring(0, 16).Crc32Value().ToString();
            return "zp" + uniqKey2;
        }

        /// <summary>
        /// 写密钥头2方案:多加了个头信息方便后期升级问题
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="header"></param>
        public static void WriteKeyHeader3(Stream stream, KeyHeader header)
        {
            stream.WriteString(HeaderTag3());
            // The first field after the tag is OrKey encrypted with QFileUtil.VersionKey.
            stream.WriteString(Crypt96.EnTrust96(header.OrKey, QFileUtil.VersionKey));

            // The Key field is encrypted with "pw" followed by DeTrust96 applied to the raw OrKey
            // under the version key. A reader has to rebuild the same string to decode Key.
            var tmpOrKey = Crypt96.DeTrust96(header.OrKey,QFileUtil.VersionKey);

            tmpOrKey = "pw" + tmpOrKey;
            stream.WriteString(Crypt96.EnTrust96(header.Key, tmpOrKey));
        }

        /// <summary>
        /// 写密码头
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="header"></param>
        public static void WriteKeyHeader(Stream stream, KeyHeader header)
        {
            // The old layout read back by ReadKeyHeader: tag, OrKey, Key, each written with
            // WriteK.
            stream.WriteK(HeaderTag());
            stream.WriteK(header.OrKey);
            stream.WriteK(header.Key);
        }

        #endregion
        #region DeKeyStream

        /// <summary>
        /// 通过Stream 解密
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="readAction"></param>
        private static void DeKeyStream2(Stream stream, Action<Stream, KeyHeader> readAction)
        {
            // Reading the header consumes it, which leaves the stream at the encrypted body before
            // decryption starts.
            KeyHeader header = ReadKeyHeader2(stream);
            Stream destStream = Crypt96.DeCryptStreamCachedBy1024(stream, header.Key, QFileUtil.VersionKey);

            // readAction has to finish with destStream before it is disposed here, so a caller
            // that keeps the data must copy it first, as ExtractProjectStream does.
            readAction(destStream, header);
            destStream.Dispose();
            destStream.Close();
        }

       
        /// <summary>
        /// 通过Stream 解密
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="readAction"></param>
        public static void DeKeyStream( Stream stream, Action<Stream, KeyHeader> readAction) {

            try {
                // The stream is rewound to 0 so the "PK" check does not depend on where the caller
                // left it.
                var tagbytes = Encoding.ASCII.GetBytes("PK");

                //尝试用明文流读取
                stream.Position = 0;
                var bytes = stream.ReadBytes(tagbytes.Length);
                //如果是明文流，PK开头
                if (bytes != null && bytes.Length >= tagbytes.Length&&BytesHelper.BytesEqual(bytes,tagbytes)) {
                    stream.Position = 0;
                }
                else {//如果不是明文流
                    stream.Position = 0;
                    DeKeyStream2(stream, readAction);
                    return;
                }

                //使用流来处理，不需要将流拷贝到内存
                using (new VisualRect(BDManager.Default)) {
                    DeKeyStream(stream, (int) stream.Length, readAction);
                }
            }
            catch (Exception) {
                // Any exception on either path, including one thrown by readAction, leads to a
                // retry through DeKeyStream2. readAction can therefore run twice.
                DeKeyStream2(stream, readAction);
            }

        }


        public static void DeKeyStream(Stream stream, int len, Action<Stream, KeyHeader> readAction) {

            try {
                var tagbytes = Encoding.ASCII.GetBytes("PK");


                // Unlike the other overload, this one reads the tag from the current position
                // without rewinding first. Both branches then rewind to 0.
                var bytes = stream.ReadBytes(tagbytes.Length);
                //如果是明文流，PK开头
                if (bytes != null && bytes.Length >= tagbytes.Length && BytesHelper.BytesEqual(bytes, tagbytes)) {
                    // Plain streams go to readAction unchanged, with len carried in OrgLen of a
                    // new header.
                    stream.Position = 0;
                }
                else {//如果不是明文流
                    stream.Position = 0;
                    DeKeyStream2(stream, readAction);
                    return;
                }

                //使用流来处理，不需要将流拷贝到内存
                readAction(stream, new KeyHeader { OrgLen = len });
            }
            catch (Exception) {
                DeKeyStream2(stream, readAction);
            }
        }


        /// <summary>
        /// 通过Stream 解密
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="readAction"></param>
        private static void DeKeyStreamForOldAes(Stream stream, Action<Stream, KeyHeader> readAction) {
            // The old format has a fixed 16-unit header, and the body is decrypted with header.Key
            // alone, without the version key that DeKeyStream2 uses.
            KeyHeader header = ReadKeyHeader(stream);
            var destStream = Crypt96.DeCryptStreamCachedBy1024(stream, header.Key);

            readAction(destStream, header);
            destStream.Dispose();
        }

        private static bool TestIsOldAes(Stream stream) {
            // Peeks at all three header fields and restores the position in finally, so the stream
            // is left unchanged even when a read throws.
            var orpos = stream.Position;
            try {
                var tag = stream.ReadK(16);
                stream.ReadK(16);
                var tmpCryKey = stream.ReadK(16);
                stream.Position = orpos;
                // The old format is recognised by the first-generation tag together with a fixed
                // value in the third field.
                return "4849lk33490954ox" == tag && "CRYPT_KEY_PLACEHOLDER" == tmpCryKey;

            }
            finally {
                stream.Position = orpos;
            }
        }

        public static bool IsOldAes(ZipEntry ent, ZipFile zipFile) {

            using (var stream = zipFile.GetInputStream(ent)) {

                return TestIsOldAes(stream);

            }

        }
        public static void DeKeyOldStreamEx(Stream stream, Action<Stream, KeyHeader> readAction) {
            // Performs no format check of its own; IsOldAes is the matching test to run first.
            DeKeyStreamForOldAes(stream, readAction);
        }


        #endregion

        #region EnKeyStream

        /// <summary>
        /// 生成新的密钥头
        /// </summary>
        /// <param name="orkey"></param>
        public static KeyHeader GenNewKeyHeader3(string orkey)
        {

            var key = GetNewCacheFile();
            // Kind 2 marks headers built here, and Key is always a new name from GetNewCacheFile.
            KeyHeader header = new KeyHeader { OrKey = orkey, Key = key, Kind = 2 };
            return header;
        }

        public static KeyHeader GenNewKeyHeader3()
        {

            // With no argument, OrKey is also a new GetNewCacheFile value, separate from Key.
            return GenNewKeyHeader3(GetNewCacheFile());
        }

        /// <summary>
        /// 通过Stream加密
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="key"></param>
        /// <param name="writeAction"></param>
        public static void EnKeyStream(Stream stream, string key, Action<Stream> writeAction)
        {

            // Writes the third-generation header, then lets writeAction write plain data into a
            // stream that encrypts it with header.Key and the version key.
            KeyHeader header = GenNewKeyHeader3(key);
            WriteKeyHeader3(stream, header);
            Crypt96.EnCryptStreamCachedBy1024(stream, startAction =>
            {
                writeAction(startAction);
            }, header.Key, QFileUtil.VersionKey);
        }

        #endregion

        #region QPack
       


        /// <summary>
        /// 判断是否pack文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool IsPackFile(string file)
        {
            using (var fs = File.OpenRead(file)) {
                return IsPackFile(fs);
            }
        }

        /// <summary>
        /// 判断是否pack文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool IsPackFile(Stream fs)
        {
            using (ZipFile zipFile = new ZipFile(fs)){
                // The stream counts as a pack when the archive has an info.json entry; FindEntry
                // returns -1 when the entry is absent.
                return zipFile.FindEntry("info.json", true) != -1;
            }
        }

        public static bool Is2017JjXmlFile(Stream fs)
        {
            try {
                using (ZipFile zipFile = new ZipFile(fs)){
                    // Requires both info.json and main.xml, and any exception while opening the
                    // archive counts as "not a match".
                    return zipFile.FindEntry("info.json", true) != -1 && zipFile.FindEntry("main.xml", true) != -1;
                }
            }
            catch (Exception) {
                return false;
            }
        }

        #region GZip包文件判断压缩解压等

        /// <summary>
        /// 判断是否gzip包文件GZIP_MagicNumber[0] == 0x1F && GZIP_MagicNumber[1] == 0x8B && GZIP_MagicNumber[2] == 0x08
        /// </summary>
        /// <param name="fs"></param>
        /// <returns></returns>
        public static bool IsGZipFile(Stream fs)
        {
            // Peeks at three bytes and then rewinds to 0, not to the original position. 1F 8B 08
            // is the gzip signature followed by the deflate method byte, and a stream shorter than
            // three bytes always gives false.
            if (fs.Length >= 3){
                var buffer = fs.ReadBytes(3);
                fs.Position = 0;
                return buffer[0] == 0x1f && buffer[1] == 0x8B && buffer[2] == 0x08;
            }

            return false;
        }

        /// <summary>
        /// 判断是否gzip包文件GZIP_MagicNumber[0] == 0x1F && GZIP_MagicNumber[1] == 0x8B && GZIP_MagicNumber[2] == 0x08
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool IsGZipFile(string file)
        {
            using (var fs = File.OpenRead(file)) {
                return IsGZipFile(fs);
            }
        }

        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="destsStream"></param>
        /// <returns></returns>
        public static Stream Decompress(Stream destsStream)
        {
            Stream targetStream = destsStream;
            // The input stream is returned as it is unless it starts with the gzip signature. In
            // that case the data goes through FileUtil.DecompressFileLZMA into a new temp-file
            // stream, which is returned and owned by the caller.
            if (destsStream.Length >= 3){
                var buffer = destsStream.ReadBytes(3);
                destsStream.Position = 0;

                if ((buffer[0] == 0x1f && buffer[1] == 0x8B && buffer[2] == 0x08)){
                    Stream localFile = IOUtil.CreateTempFile();
                    destsStream.Position = 0;
                    targetStream = localFile;
                    FileUtil.DecompressFileLZMA(destsStream, targetStream);
                    return targetStream;
                }

            }
            return targetStream;
        }

        #endregion
        public static void AppendFooterInfo(Stream stream, string info, IRcCryptInfo cryptInfo) {
            // The footer JSON holds "info", "cryptAlg" (an empty string when cryptInfo is null)
            // and the crypt info's own hex fields, and is written through WriteX as UTF-8 bytes.
            JsonObject jsonObject = new JsonObject();
            jsonObject.AddString("info", info);
            jsonObject.AddString("cryptAlg", cryptInfo == null ? "" : cryptInfo.Tag);
            if (cryptInfo != null) {
                cryptInfo.AppendHex(jsonObject, null);
            }
            stream.WriteX(BytesHelper.Utf8.GetBytes(jsonObject.ToJson()));
        }


        public static IRcCryptInfo GetCryptInfo(Stream stream) {
            var myLen = (int)stream.Length;
            // Reads at most 1024 bytes from the current position: a 300-byte stream gives 300
            // bytes, and a 5000-byte stream gives 1024.
            var buffer = stream.ReadBytes(myLen < 1024 ? myLen : 1024);
            return GetCryptInfo(buffer);
        }

        public static IRcCryptInfo GetCryptInfo(string file) {
            using (var fs = File.OpenRead(file)) {
                return GetCryptInfo(fs);
            }
        }


        public static QPackInfo GetPackInfo(Stream stream) {
            var myLen = (int)stream.Length;

            var buffer = stream.ReadBytes(myLen < 1024 ? myLen : 1024);
            var jsonStr = BytesHelper.Utf8.GetString(buffer);
            // Only the text before this literal marker is parsed as JSON. If the marker is not in
            // the first 1024 bytes, an empty QPackInfo is returned.
            var index = jsonStr.IndexOf("{1809261956}");

            if (index != -1) {
                jsonStr = jsonStr.Substring(0, index);
                var jsonObject = new JsonObject(jsonStr);
                return new QPackInfo(jsonObject) {CryptInfo = GetCryptInfo(buffer)};
            }

            return new QPackInfo();
        }

        public static QPackInfo GetPackInfo(string file) {
            using (var fs = File.OpenRead(file)) {
                return GetPackInfo(fs);
            }
        }

        public static string GetMyZipCrc(string file) {
            using (var fs = File.OpenRead(file)) {
                // Files longer than 1024 bytes use ReadCacheCrc32 and shorter ones use ReadCrc32,
                // so values from the two size ranges come from different routines.
                return fs.Length > 1024 ? fs.ReadCacheCrc32() : fs.ReadCrc32();
            }
        }

        private static void CopyZipStream(Stream source, Stream destination, long maxReadByte = 0) {

            // A limit of 0 means copy up to the source length.
            var maxByte = maxReadByte;
            if (maxByte == 0) {
                maxByte = source.Length;
            }

            var writeCount = 0L;
            // Stream can be of 0 length, so we need to make sure we enter the do loop and do at least 1 iteration otherwise we might end up with a partially corrupt zip

            // Read from the stream
            byte[] buffer = new byte[1024 * 50];
            do {

                var mywriteLen = maxByte - writeCount;
                if (mywriteLen <= 0) {
                    break;
                }

                // Example with a 50 KiB buffer (51200 bytes) and maxByte 120000: the reads are
                // 51200, 51200 and 17600 bytes, then the loop stops when the remaining count
                // reaches 0. It also stops early if a read returns nothing.
                var myReadLen = mywriteLen > buffer.Length ? buffer.Length : (int)mywriteLen;


                var read = source.Read(buffer, 0, myReadLen);
                if (read <= 0) {
                    break;
                }

                destination.Write(buffer, 0, read);
                writeCount += read;

            } while (true);
        }

        private static string ExtractCacheFile(ZipEntry zipEntry, ZipFile zipFile) {
            using (var stream = zipFile.GetInputStream(zipEntry)) {
                // Both size branches do the same work: copy up to zipEntry.Size bytes into a new
                // temp file and return its path, leaving the caller responsible for that file.
                if (stream.Length > 1 * 1024 * 1024) {
                    var fileName = Path.GetTempFileName();
                    using (var fs = File.Open(fileName,FileMode.OpenOrCreate)) {
                        CopyZipStream(stream, fs, zipEntry.Size);
                        fs.Flush();
                        return fileName;
                    }
                }
                else {
                    var fileName = Path.GetTempFileName();
                    using (var fs = File.Open(fileName, FileMode.OpenOrCreate)) {
                        CopyZipStream(stream, fs, zipEntry.Size);
                        fs.Flush();
                        return fileName;
                    }
                }
            }
        }

        private static Stream ExtractCacheStream(ZipEntry zipEntry, ZipFile zipFile) {
            using (var stream = zipFile.GetInputStream(zipEntry)) {
                // The entry is copied into memory and rewound to 0, so the result stays usable
                // after the entry stream is disposed.
                var streamR = new MemoryStream();
                CopyZipStream(stream, streamR, zipEntry.Size);

                streamR.Position = 0;
                return streamR;


            }
        }

        private static byte[] ExtractCacheBytes(ZipEntry zipEntry, ZipFile zipFile, int size) {
            using (var stream = zipFile.GetInputStream(zipEntry)) {
                return stream.ReadBytes(size);
            }
        }

        private static Stream ExtractProjectStream(ZipEntry zipEntry, ZipFile zipFile) {
            using (var stream = zipFile.GetInputStream(zipEntry)) {
                // streamRef starts as the raw entry stream and is replaced inside the callback by
                // an in-memory copy of the decrypted data. That copy outlives both the entry
                // stream and the decrypted stream.
                var streamRef = new Ref<Stream> {N = stream};

                DeKeyStream(stream, (stream1, header) => {
                    //全部load到缓冲里
                    var tmpstream = new MemoryStream();
                    stream1.AcopyTo(tmpstream);
                    tmpstream.Position = 0;
                    streamRef.N = tmpstream;
                });

                return streamRef.N;
            }
        }

        private static bool TestPack2(ZipFile zip, ZipEntry zipEntry) {
            // An entry that starts with "PK" passes at once. Otherwise it is decrypted and must
            // pass IsValidProject, and any exception counts as failure.
            if (zip.TestPack(zipEntry, new[] {(byte) 'P', (byte) 'K'})) {
                return true;
            }

            try {
                Stream tmpstream = null;
                using (var stream = zip.GetInputStream(zipEntry)) {
                    DeKeyStream(stream, (stream1, header) => {
                        //全部load到缓冲里
                        tmpstream = new MemoryStream();
                        stream1.AcopyTo(tmpstream);
                    });
                }

                return tmpstream.IsValidProject();
            }
            catch (Exception e) {
                return false;
            }
        }

        #region 两代密钥测试


        internal static bool TestPackPwd(ZipFile zip, ZipEntry entry, byte[] pwdBytes) {
            using (var stream = zip.GetInputStream(entry)) {
                var bool1 = TestPackPwd(stream, pwdBytes);
                return bool1;
            }
        }


        /// <summary>
        /// 尝试用密码直接打开文件
        /// </summary>
        /// <param name="zip"></param>
        /// <param name="pwdBytes"></param>
        /// <returns></returns>
        public static bool TestPackPwd(ZipFile zip,byte[] pwdBytes) {

            // Only the first file entry accepted by IsFileLoaderEntry is tested, and its result is
            // returned. Archives without such an entry give false.
            foreach (ZipEntry fileSystemScanner in zip) {

                if (!fileSystemScanner.IsFile) {
                    continue;
                }

                if (DocumentSerializer.IsFileLoaderEntry(fileSystemScanner.Name)) { 
                    using (var stream = zip.GetInputStream(fileSystemScanner)) {
                        var bool1 = TestPackPwd(stream, pwdBytes);
                        return bool1;
                    }
                }

                continue;

               
            }

            return false;


        }



        private static bool TestPack2(ZipFile zip, ZipEntry zipEntry, ref byte[] keyBytes, ref IList<byte[]> keyList) {

            using (var stream2 = zip.GetInputStream(zipEntry)) {
                // Checks the first 200 bytes against keyList. On a match, the last element of
                // keyList becomes the key.
                byte[] bytes = stream2.ReadBytes(200);
                if (keyList.Check(bytes)) {
                    keyBytes = keyList[keyList.Count - 1];
                    return true;
                }


            }
            return false;
        }

        /// <summary>
        /// The candidate keys OpenPackFile starts with. OpenPackFile compares keyBytes with
        /// MyKeys[0] by reference, so only this exact array instance matches.
        /// </summary>
        static readonly byte[][] MyKeys = new [] {Encoding.ASCII.GetBytes("QPACK_KEY_PLACEHOLDER_1"), Encoding.ASCII.GetBytes("CRYPT_KEY_PLACEHOLDER"), Encoding.ASCII.GetBytes("QPACK_KEY_PLACEHOLDER_3"), Encoding.ASCII.GetBytes("QPACK_KEY_PLACEHOLDER_4"), Encoding.ASCII.GetBytes("QPACK_KEY_PLACEHOLDER_5"), Encoding.ASCII.GetBytes("QPACK_KEY_PLACEHOLDER_6") };
        #endregion

        /// <summary>
        /// OpenPackFile
        /// </summary>
        /// <param name="zip"></param>
        /// <param name="action"></param>
        /// <param name="pwdBytes"> </param>
        public static void OpenPackFile(ZipFile zip, Action<string,string, IPackReader> action, byte[] pwdBytes=null) {
            ZipEntry zipEntry = null;

            // Null means no decision has been made yet. The two-byte "PK" array stands for a
            // plain, unencrypted entry.
            byte[] keyBytes = null;
            IList<byte[]> keyList = MyKeys;


            foreach (ZipEntry fileSystemScanner in zip) {

                if (!fileSystemScanner.IsFile) {
                    continue;
                }

                // For main.xml, keyBytes ends up as the plain marker when it was unset or when
                // TestPack2 fails.
                if ("main.xml" == fileSystemScanner.Name) {
                    if (keyBytes == null) {
                        keyBytes = new byte[] {(byte)'P', (byte)'K',};
                    }
                    if (!TestPack2(zip, fileSystemScanner)) {

                        keyBytes = new byte[] {(byte)'P', (byte)'K',};

                    }
                    else {

                        // Reference comparison: the early return happens only when keyBytes is the
                        // very array stored in MyKeys[0], not an equal copy.
                        if (keyBytes == MyKeys[0]) {//1代密钥直接返回
                            action("prj", "", new ZipEntryPack(fileSystemScanner, zip) { KeyBytes = keyBytes });
                            return;
                        }
                    }
                }
                else if (DocumentSerializer.IsFileLoaderEntry(fileSystemScanner.Name)) {
                    // Remembers the loader entry as the project entry. keyBytes starts as the
                    // plain marker, switches to the last key in keyList when Check matches, and
                    // goes back to plain when the bytes are loader content.
                    zipEntry = fileSystemScanner;
                    if (keyBytes == null) {//尝试用明文打开
                        keyBytes = new byte[] {(byte) 'P', (byte) 'K',};
                    }

                    using (var stream = zip.GetInputStream(fileSystemScanner)) {
                        byte[] bytes = stream.ReadBytes(200);
                        if (keyList.Check(bytes)) {
                            keyBytes = keyList[keyList.Count - 1];
                        }
                        else if (DocumentSerializer.IsFileLoaderEntry(bytes)) {
                            keyBytes = new byte[] { (byte)'P', (byte)'K', };//如果能打开则明文

                        }
                    }

                    // A supplied password that opens the entry takes priority, replaces the
                    // candidate list and stops the scan.
                    if (pwdBytes!=null) {
                        using (var stream = zip.GetInputStream(fileSystemScanner)) {
                            if (TestPackPwd(stream, pwdBytes)) {
                                keyBytes = pwdBytes;
                                keyList = new[] { pwdBytes };
                                break;
                            }
                        }
                    }

                    // keyBytes has been set to at least the plain marker above, so the scan ends
                    // at the first loader entry.
                    if (keyBytes != null) {
                        break;
                    }
                }
            }

            // Without a loader entry no decryption mode can be chosen, so a QPackException with
            // the localized message is thrown.
            if (zipEntry == null) {
                //无法获取包的加密方式,请用密码打开工程
                throw new QPackException(RaldaZa.Lib.Properties.Resources.QPackageUtils_OpenPackFile_Failed_to_get_package_decryption_mode__enter_password_to_open_the_project_);
            }

            // The chosen key is set as the password of the whole archive before the entry is
            // handed to the caller.
            zip.SetPassword(keyBytes);


            action("prj", "", new ZipEntryPack(zipEntry, zip){KeyBytes = keyBytes});
        }

        /// <summary>
        /// Presentation.SaveDesignXml(stream);
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="action"></param>
        public static void OpenPackFile(Stream stream, Action<string,string, IPackReader> action) {
            // The ZipFile is disposed after OpenPackFile returns, so the IPackReader passed to
            // action is usable only inside the callback.
            using (ZipFile zip = new ZipFile(stream)) {
                OpenPackFile(zip, action);
            }
        }

        /// <summary>
        /// Presentation.SaveDesignXml(stream);
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="action"></param>
        public static void OpenPackFile(string fileName, Action<string,string, IPackReader> action) {
            using (FileStream stream = File.OpenRead(fileName)) {
                // The callback disposes the FileStream after action returns, and the using
                // disposes it again; calling Dispose twice on a Stream is allowed.
                OpenPackFile(stream, (kind,comment, packReader) => {
                    action(kind, comment, packReader);
                    stream.Dispose();
                });
            }
        }

        public static QPackItem GenerateQPackItem(Stream stream, string name) {

            // The MD5 is computed first and the stream is rewound before the CRC is taken.
            var md5Value = stream.ReadMD5Value();
            var size = stream.Length;
            stream.Position = 0;

            // Streams under 1 MiB fill QuickCrc2 with the single-thread CRC, and larger ones fill
            // QuickCrc with the fixed-cache CRC. Only one of the two fields is set; a 500 KB file,
            // for example, gets QuickCrc2.
            if (size < 1024*1024) {
                var quickCrc2 = stream.ReadSingleThreadCrc32Value();
                return new QPackItem {
                    Name = name,
                    Md5 = md5Value,
                    Len = size,
                    QuickCrc2 = quickCrc2
                };
            }

            var quickCrc = stream.ReadFixedCacheMultiCrc32Value();

            return new QPackItem {
                Name = name,
                Md5 = md5Value,
                Len = size,
                QuickCrc = quickCrc
            };


        }

        public static QPackItem GenerateQPackItem(string file, string name, string comment) {
            using (var fs = File.Open(file, FileMode.Open, FileAccess.Read)) {
                var qPackItem = GenerateQPackItem(fs, name);
                // A null comment is stored as an empty string.
                qPackItem.Comment = comment == null ? "" : comment;
                return qPackItem;
            }
        }


        /// <summary>
        ///     保存为qpack
        /// </summary>
        public static bool SavePackFile(Stream stream, Action<IPackWriter, QObjSaveOption> action,
                                        QObjSaveOption option = null) {
            // Without an option a new one is generated, so IsNeedPwd, Pwd and CustKey always come
            // from a non-null object.
            QObjSaveOption newOption = option ?? QObjSaveOption.GenNewOption();
            //所有东西都带去密钥
            var backMD5 = 1;

            using (ZipOutputStream zipOutput = new ZipOutputStream(stream)) {
                ZipEntry entry;
                ZipPackWriter packWriter = new ZipPackWriter(zipOutput);

                // The version key is set as the archive password before action writes any entries,
                // so every entry the caller adds uses it.
                var pwdBytes = Encoding.UTF8.GetBytes(QFileUtil.VersionKey);
                zipOutput.Password = pwdBytes;
                action(packWriter, newOption);

                // The user password is encoded here but is applied only when IsNeedPwd is true.
                var opwdBytes = Encoding.UTF8.GetBytes(newOption.Pwd);
                
                if (backMD5 == 1) {//备份MD5原始文档
                    var md5Hex = stream.GetMD5Hex();
                    entry = zipOutput.CreateEntry("source.md5");
                    entry.ExtraData = pwdBytes;

                    // Trims the hex string to a multiple of 4 characters so FromBase64String
                    // accepts its length. A 32-character hex string stays 32 characters and
                    // decodes to 24 bytes, which are then read as UTF-8 text and written as the
                    // entry.
                    var mLen = md5Hex.Length - md5Hex.Length % 4;
                    var myMd5 = md5Hex.Substring(0, mLen);

                    var mdByte = Convert.FromBase64String(myMd5);
                    var bytesString = Encoding.UTF8.GetString(mdByte);

                    packWriter.Write(entry, bytesString);
                }

                if (QObjSaveOption.BaseOption!=null) {//备份项目记录文件
                    // When a static base option exists, the entire text of its BaseProjectFile is
                    // stored as the base.md5 entry.
                    StreamReader streamReader = new StreamReader(QObjSaveOption.BaseOption.BaseProjectFile);
                    var reMd5 = streamReader.ReadToEnd();
                    streamReader.Close();

                    entry = zipOutput.CreateEntry("base.md5");
                    entry.ExtraData = pwdBytes;
                    packWriter.Write(entry, reMd5);
                }
                


                //选做
                if (newOption.IsNeedPwd) {
           
                    // Reopens the stream written so far as a ZipFile so that main.xml alone is
                    // marked with the user password; the loop stops at the first match.
                    using (ZipFile zipFile = new ZipFile(packWriter.GetStream())) {

                        //找到main.xml标记加密
                        
                        foreach (ZipEntry fileSystemScanner in zipFile) {
                            if (!fileSystemScanner.IsFile) {
                                continue;
                            }

                            if (fileSystemScanner.Name== "main.xml") {
                                zipFile.SetEntryPassword(fileSystemScanner, opwdBytes);
                                break;
                            }
                        }
                    }
                  
                }

                IRcCryptInfo crcInfo = null;
                // Crypt info comes only from a custom key that implements IRcCustCryptKey.
                // Otherwise it stays null and the footer's cryptAlg is empty.
                if (newOption.CustKey is IRcCustCryptKey) {
                    var m = (IRcCustCryptKey) newOption.CustKey;
                    crcInfo = m.GetCryptInfo();
                }

                var cjInfo = new JsonObject().AddObject("create:cryptinfo", crcInfo).AddObject("saveOption", newOption).AddObject("app:version", SysUtil.AppVersion).ToJson();
                // The footer is appended inside the using block, so it is written before zipOutput
                // is disposed.
                QPackageUtils.AppendFooterInfo(packWriter.GetStream(), cjInfo, crcInfo);//加一个默认的加密方案
            }

            // Always returns true; failures surface as exceptions instead.
            return true;
        }

        private static string De5566(string str) {
            // Removes every occurrence of "5566" from the string.
            return str.Replace("5566", "");
        }

        public static string GetPropValue(string file, string name, int size = 2048) {
            using (var fs = File.OpenRead(file)) {
                return GetPropValue(fs, name, size);
            }
        }

        public static string GetPropValue(Stream stream, string name, int size = 2048) {
            // For "note" on a stream longer than size, reads 1024 characters starting at offset
            // size and returns them through NotStringKey.
            if (stream.Length > size) {
                stream.Position = size;
                if (name == "note") {
                    return stream.ReadString(1024).NotStringKey();


                }
            }


            // Otherwise reads stream.Length bytes from the current position and parses them as
            // JSON. Text of 10 characters or fewer, and any name other than "note", give an empty
            // string.
            var buffer = stream.ReadBytes((int) stream.Length);

            var tmpStr = BytesHelper.Utf8.GetString(buffer);
            if (tmpStr.Length > 10) {
                var jsonObject = JsonObject.ParseJson(tmpStr);
                if (name == "note") {
                    return jsonObject.StringKey(name);
                }
            }
            return "";
        }

        #endregion

        internal partial class ZipEntryPack : RaldaZa.QD2013.Model.ReadWrite.ZipEntryPack, IPackReader
        {
            /// <summary>
            /// Key bytes chosen by OpenPackFile. The constructor resets them to null, and the
            /// object initializer at the call site sets them afterwards.
            /// </summary>
            public byte[] KeyBytes { get; set; }

            private ZipEntry _zipEntry;
            private ZipFile _zip;


            public ZipEntryPack(ZipEntry zipEntry, ZipFile zip) : base(zipEntry, zip)
            {
                _zipEntry = zipEntry;
                _zip = zip;
                KeyBytes = null;

            }


            public string ExtractCacheFile()
            {
                // Each extraction opens its own entry stream, so these methods can be called
                // repeatedly while the ZipFile is open.
                return QPackageUtils.ExtractCacheFile(_zipEntry, _zip);
            }

            public Stream ExtractStream()
            {
                // The only extraction that decrypts: it goes through DeKeyStream and returns an
                // in-memory copy.
                return QPackageUtils.ExtractProjectStream(_zipEntry, _zip);
            }

            public Stream ExtractCacheStream()
            {
                return QPackageUtils.ExtractCacheStream(_zipEntry, _zip);
            }

            public byte[] GetBytes(int size)
            {
                return QPackageUtils.ExtractCacheBytes(_zipEntry, _zip, size);
            }

            public Stream ExtractMemStream() {
                // Returns the same raw in-memory copy as ExtractCacheStream.
                return QPackageUtils.ExtractCacheStream(_zipEntry, _zip);
            }
        }

        internal partial class ZipPackWriter : IPackWriter
        {
            /// <summary>
            /// A single timestamp taken when the type is first used and shared by every entry any
            /// writer produces, so all entries in a process carry the same date.
            /// </summary>
            private static DateTime _comDateTime;
            private ZipOutputStream _zipOutput;


            static ZipPackWriter() {
                _comDateTime = DateTime.Now;
            }

            public ZipPackWriter(ZipOutputStream zipOutput)
            {
                _zipOutput = zipOutput;
            }

            public void Write(string name, string comment, string file, bool isCrypted = true)
            {
                ZipEntry entry;
                // Opening the file before the entry is created means a missing or unreadable file
                // throws before anything is added to the archive. The file is opened again below
                // for the copy.
                using (FileStream fileStream = File.OpenRead(file)) {
                    entry = _zipOutput.CreateEntry(name);
                }


                entry.Comment = comment ?? "";
                entry.ExtraData = _pwdBytes;//判断是否加密
                entry.IsCrypted = isCrypted;

                entry.DateTime = _comDateTime;
                _zipOutput.PutNextEntry(entry, null, false);


                using (FileStream fileStream = File.OpenRead(file)) {
    
                    CopyStream(fileStream, _zipOutput, isCrypted);
                }
            }

            public void Write(string name, string comment, Action<Stream> writeAction, bool isCrypted = true)
            {
                ZipEntry entry;
                // writeAction runs twice, once before the entry is created and again to produce
                // the bytes that are copied, so it must write the same data both times. Empty
                // output leaves the entry with no data.
                using (MemoryStream fileStream = new MemoryStream()) {
                    writeAction(fileStream);
                    entry = _zipOutput.CreateEntry(name);
                }

            
                entry.ExtraData = _pwdBytes;//判断是否加密
                entry.Comment = comment ?? "";
                entry.IsCrypted = isCrypted;
                entry.DateTime = _comDateTime;

                _zipOutput.PutNextEntry(entry);

                using (MemoryStream fileStream = new MemoryStream()) {
                    writeAction(fileStream);
                    if (fileStream.Length > 0) {
                        fileStream.Position = 0;
                        CopyStream(fileStream, _zipOutput, isCrypted);
                    }
                }
            }

            public void Write(string name, string comment, Stream stream, bool isCrypted = true)
            {
            
                // Copies from the stream's current position, so the caller must position the
                // stream before calling.
                ZipEntry entry = _zipOutput.CreateEntry(name);
                entry.Comment = comment ?? "";
                entry.ExtraData = _pwdBytes;//判断是否加密
                entry.IsCrypted = isCrypted;
                entry.DateTime = _comDateTime;
                _zipOutput.PutNextEntry(entry);
                CopyStream(stream, _zipOutput, isCrypted);
            }
        }
    }
}
