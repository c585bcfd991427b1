/*
 * Holds the settings a binary serializer works from: encryption, integer and default-value
 * compression, dictionary compression, predefined self-description data, owner read callbacks and
 * error logging. A SerializerOptions instance creates its own ExceptionConfig and EncryptContent
 * once, keeps those same objects for its lifetime, and then calls ResetToDefault to fill the
 * switchable settings. Several properties have internal setters, so only code in the same assembly
 * can change them, while callers adjust the rest through public setters. ExceptionConfig can only
 * be constructed inside the assembly, so outside code reaches it through
 * SerializerOptions.ExceptionConfig.
 */
using System;
using System.IO;
using RaldaZa.BinarySerializer.Infrastructure.Security;

namespace RaldaZa.BinarySerializer.Infrastructure
{
    public class SerializerOptions
    {

        private ICrypto _crypto;
        private bool _explicitType;
        private bool _compressDefaultValue;
        /// <summary>
        /// Starts at BinaryTypeDescriberConstant.Version in the constructor, can only be changed by
        /// assembly code, and is not restored by ResetToDefault.
        /// </summary>
        private ushort _deserializeVersion;
        private string _compressTableMd5;
        private bool _compressIntValue1;
        private EncryptType _encryptType;
        /// <summary>
        /// Created once in the constructor and exposed only through a getter, so callers cannot
        /// replace it, and ResetToDefault leaves it in place.
        /// </summary>
        private readonly EncryptContent _encryptContent;
        private string _fileFlag;
        private bool _compressIntValue2;
        private DictionaryCompressMode _dictionaryCompressMode;
        private DictionaryCompressType _dictionaryCompressType;
        private readonly ExceptionConfig _exceptionConfig;
        private bool _usePredefineSelfDescribe;
        private SetOwner _beforeWithOwnerReadCall;
        private SetOwner _afterWithOwnerReadCall;
        private GetDictionaryCompressTableData _getDictionaryCompressTableData;
        private GetPredefineSelfDescribeData _getPredefineSelfDescribeData;
        [BinIgnore]
        public ushort DeserializeVersion
        {
            get { return _deserializeVersion; }
            internal set { _deserializeVersion = value; }
        }
        public string CompressTableMd5
        {
            get { return _compressTableMd5; }
            internal set { _compressTableMd5 = value; }
        }


        public bool ExplicitType
        {
            get
            {
                return _explicitType;
            }
            set
            {
                _explicitType = value;
            }
        }

        /// <summary>
        /// 加密类型
        /// </summary>
        public EncryptType EncryptType
        {
            get { return _encryptType; }
            set { _encryptType = value; }
        }

        /// <summary>
        /// 加密内容
        /// </summary>
        public EncryptContent EncryptContent
        {
            get { return _encryptContent; }
        }

        /// <summary>
        /// 加密对象接口
        /// </summary>
        [BinIgnore]
        public ICrypto Crypto
        {
            get { return _crypto; }
            internal set { _crypto = value; }
        }

        /// <summary>
        /// 文件标记
        /// </summary>
        [BinIgnore]
        public string FileFlag
        {
            get
            {
                return _fileFlag;
            }
            set
            {
                // A null value is measured as an empty string, so null passes the check and is
                // stored as null. The limit counts string characters: a 16-character flag throws,
                // while a 15-character flag is kept.
                if ((value ?? string.Empty).Length > 15)
                {
                    throw new ArgumentOutOfRangeException("文件标记最多只能15字节");
                }
                _fileFlag = value;
            }
        }


        /// <summary>
        /// 压缩默认值
        /// </summary>
        public bool CompressDefaultValue
        {
            // There is no setter, and the only assignment in this class is in ResetToDefault,
            // which sets the value to true.
            get { return _compressDefaultValue; }
        }

        /// <summary>
        /// 压缩整数1
        /// </summary>
        public bool CompressIntValue1
        {
            get { return _compressIntValue1; }
            set { _compressIntValue1 = value; }
        }


        /// <summary>
        /// 压缩整数2
        /// </summary>
        public bool CompressIntValue2
        {
            get { return _compressIntValue2; }
            set { _compressIntValue2 = value; }
        }


        /// <summary>
        /// 字典压缩模式
        /// </summary>
        public DictionaryCompressMode DictionaryCompressMode
        {
            get { return _dictionaryCompressMode; }
            // Only assembly code can switch the mode, and a reset puts it back to Auto.
            internal set { _dictionaryCompressMode = value; }
        }

        /// <summary>
        /// 字典压缩类型
        /// </summary>
        public DictionaryCompressType DictionaryCompressType
        {
            get { return _dictionaryCompressType; }
            set { _dictionaryCompressType = value; }
        }


        /// <summary>
        /// 异常配置信息
        /// </summary>
        [BinIgnore]
        public ExceptionConfig ExceptionConfig
        {
            get
            {
                return _exceptionConfig;
            }
        }

        public bool UsePredefineSelfDescribe
        {
            get
            {
                return _usePredefineSelfDescribe;
            }
            set
            {
                _usePredefineSelfDescribe = value;
            }
        }

        public SetOwner BeforeWithOwnerReadCall
        {
            get
            {
                return _beforeWithOwnerReadCall;
            }
            set
            {
                _beforeWithOwnerReadCall = value;
            }
        }


        public SetOwner AfterWithOwnerReadCall
        {
            get
            {
                return _afterWithOwnerReadCall;
            }
            set
            {
                _afterWithOwnerReadCall = value;
            }
        }

        public GetDictionaryCompressTableData GetDictionaryCompressTableData
        {
            get
            {
                return _getDictionaryCompressTableData;
            }
            set
            {
                _getDictionaryCompressTableData = value;
            }
        }
        public GetPredefineSelfDescribeData GetPredefineSelfDescribeData
        {
            get
            {
                return _getPredefineSelfDescribeData;
            }
            set
            {
                _getPredefineSelfDescribeData = value;
            }
        }

        public SerializerOptions()
        {

            // These two objects are built here rather than in ResetToDefault, so references that
            // callers hold to them stay valid across resets.
            _exceptionConfig = new ExceptionConfig();
            _encryptContent = new EncryptContent();
            _deserializeVersion = BinaryTypeDescriberConstant.Version;
            // The reset runs after the version is set, and it does not touch the version, so the
            // version set here survives the call.
            ResetToDefault();

        }

        /// <summary>
        /// 重置为默认
        /// </summary>
        public void ResetToDefault()
        {
            // The encryption type and the crypto object are cleared together, so after a reset no
            // crypto object is left. A reset leaves these unchanged: the file flag,
            // CompressIntValue2, CompressTableMd5, both owner read callbacks, and the exception
            // and encryption-content objects.
            _encryptType = EncryptType.NoEncrypt;
            _crypto = null;
            _compressDefaultValue = true;
            _compressIntValue1 = true;
            _dictionaryCompressMode = DictionaryCompressMode.Auto;
            _dictionaryCompressType = DictionaryCompressType.Class;
            _explicitType = false;

            // The predefined self-describe flag and its data callback are cleared together, and so
            // is the dictionary table callback below.
            _usePredefineSelfDescribe = false;
            _getPredefineSelfDescribeData = null;
            _getDictionaryCompressTableData = null;
        }
    }

    public class ExceptionConfig
    {

        /// <summary>
        /// This class only stores the stream reference and never opens or closes it, so whoever
        /// assigns the stream manages its lifetime.
        /// </summary>
        private Stream _logStream;
        private bool _openTrace;
        private bool _exitOnOccurReadError;

        public Stream LogStream
        {
            get
            {
                return _logStream;
            }
            set
            {
                _logStream = value;
            }
        }

        public bool OpenTrace
        {
            get
            {
                return _openTrace;
            }
            set
            {
                _openTrace = value;
            }
        }

        public bool ExitOnOccurReadError
        {
            get
            {
                return _exitOnOccurReadError;
            }
            set
            {
                _exitOnOccurReadError = value;
            }
        }

        /// <summary>
        /// The constructor is internal, so outside code gets an instance only through
        /// SerializerOptions.ExceptionConfig. Both flags start false and the log stream starts
        /// null.
        /// </summary>
        internal ExceptionConfig()
        {
        }
    }

}
