using System;
using System.IO.Compression;
using System.Xml.Serialization;
using RaldaZa.Framework.Collections;
using RaldaZa.Framework.Serialization;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// A null option in SaveTo(Stream) becomes a default with every flag off.
    /// </summary>
    public class QObjSaveOption
    {
        /// <summary>
        /// 是否压缩
        /// </summary>
        public bool Compress = false;           //压缩
        /// <summary>
        /// 是否保存信息头
        /// </summary>
        public bool HeadInfo = false;           //信息头
        /// <summary>
        /// 是否加密
        /// </summary>
        public bool Cryption = false;           //是否加密

        public bool AddNameDetail = false;
        /// <summary>
        /// SaveTo(string) copies the temp file to the destination when this is true, and moves it
        /// when false. A null option there sets this to true.
        /// </summary>
        public bool IsNewFile;
        /// <summary>
        /// 加密使用的KEY
        /// </summary>
        public string Key;

        public object Tag;
    }
}
