#region Namespaces

using System;
using System.IO.Compression;
using System.Xml.Serialization;
using RaldaZa.Framework.Serialization;

#endregion

namespace RaldaZa.Framework.Core
{
    public partial class QObject : ISetOwner, IGetOwner
    {
        #region ----[Vars]---

        /// <summary>
        /// Marked NonSerialized. GetOwner unwraps it when it is an IQList, so callers see the
        /// list's owner.
        /// </summary>
        [NonSerialized]
        private object _owner;

        /// <summary>
        /// 当读入一个可能加密的文件时，需要指定密码，指定时调用的句柄
        /// </summary>
        [NonSerialized]
        public static Func<IRcCryptInfo, bool> CheckOpenPwdHandler;

        #endregion
    }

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
