/*
 * Implements IDisposable and holds a path, a MatCache, one IMaterialData and a disposed flag.
 */
using RaldaZa.QD2013.Model;
using System;
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 品牌价辅助类
    /// </summary>
    public class PpjHelper : IDisposable
    {
        private string _path;
        /// <summary>
        /// MatCache is itself IDisposable.
        /// </summary>
        private MatCache _cache;
        private IMaterialData _material;
        private bool _disposed;
    }
}
