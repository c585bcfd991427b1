/*
 * Hooks that wrap a QObject file read or write; every Done step returns false, so the caller
 * always does the default reading and writing. The only state is set before a read: DoneBeforeRead
 * stores whether the stream begins with the packet-start mark in IsCryption, and ReadInfo always
 * sets ReadInfoSize to 0. Both EnterSecurityAction overloads pass data through unchanged. The pack
 * overload hands writeAction the pack's own stream and an empty KeyHeader. The stream overload
 * returns a SecurityAction whose copy step only checks the stream for null.
 */
using System;
using System.IO;
using RaldaZa.Framework.Serialization;

namespace RaldaZa.Framework.Core.Security
{
    /// <summary>
    /// QObject 读写文件时的附加步骤。各 Done 步骤返回真表示已由它完成(调用者不再做默认的读写)；
    /// 这里都不接手，返回假。读入前看流是否以加密文件头开始(IsCryption)。
    /// </summary>
    public class OperInfoProvider
    {
        /// <summary>
        /// 流以加密文件头(BencodeUtils.MarkPacketStart)开始；DoneBeforeRead 时判断
        /// </summary>
        public bool IsCryption { get; private set; }

        /// <summary>
        /// ReadInfo 读入的信息的大小(8 字节为单位)；不读信息时为 0
        /// </summary>
        public int ReadInfoSize { get; private set; }

        public bool DoneBeforeSave(QObject obj, Stream stream)
        {
            return false;
        }

        public bool DoneBeforeSave(XDocSerializer serializer, QObject obj, IPackWriter writer)
        {
            return false;
        }

        public bool DoneAfterSave(QObject obj, Stream stream)
        {
            return false;
        }

        public bool DoneAfterSave(XDocSerializer serializer, QObject obj, IPackWriter writer)
        {
            return false;
        }

        /// <summary>
        /// 判断流是否加密(位置不变)；不接手读入
        /// </summary>
        public bool DoneBeforeRead(QObject obj, Stream stream)
        {
            // IsCryption is overwritten on each call, so it describes only the most recent stream
            // checked; read it after DoneBeforeRead and before the next read begins.
            IsCryption = BencodeUtils.IsPacketStart(stream);
            return false;
        }

        public void DoneAfterRead(QObject obj, Stream stream)
        {
        }

        /// <summary>
        /// 读包前的信息：这里没有要读的信息
        /// </summary>
        public void ReadInfo(IPackReader reader, QObject obj)
        {
            ReadInfoSize = 0;
        }

        /// <summary>
        /// 加密写出：把写包的流与密钥头交给 writeAction。这里不加密：流就是包的流，密钥头为空
        /// </summary>
        public void EnterSecurityAction(QObject obj, IPackWriter writer, Action<Stream, KeyHeader> writeAction)
        {
            // Only a concrete PackWriter supplies the stream here; for any other IPackWriter,
            // writeAction is not called and nothing is written.
            var packWriter = writer as global::App.PackIO.PackWriter;
            if (packWriter != null)
                writeAction(packWriter.BaseStream, new KeyHeader());
        }

        /// <summary>
        /// 流的安全处理(解密或加密)
        /// </summary>
        public SecurityAction EnterSecurityAction(QObject obj, Stream stream)
        {
            return new SecurityAction(obj);
        }

        /// <summary>
        /// 对一个流做安全处理的步骤
        /// </summary>
        public class SecurityAction
        {
            private readonly QObject _obj;

            public SecurityAction(QObject obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// 把流的其余部分换成可直接读写的内容：这里的包不加密，流保持原样；成功时返回真
            /// </summary>
            public bool SecurityCopyFromStream(Stream stream)
            {
                // Returns false only for a null stream; the stream is neither read nor moved.
                return stream != null;
            }
        }
    }
}
