/*
 * Holds the owner link shared by the owner constructor, SetOwner and GetOwner, kept out of
 * serialization, and a static password-check hook; OnCheckOpenPwd allows opening when it is unset.
 */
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

        [NonSerialized]
        private object _owner;

        /// <summary>
        /// 当读入一个可能加密的文件时，需要指定密码，指定时调用的句柄
        /// </summary>
        [NonSerialized]
        public static Func<IRcCryptInfo, bool> CheckOpenPwdHandler;

        #endregion
    }

}
