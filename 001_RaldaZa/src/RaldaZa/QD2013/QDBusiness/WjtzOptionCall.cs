/*
 * Implements IDisposable and keeps one enabled flag per instance.
 */
using System;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 文件调整代码开关
    /// </summary>
    public class WjtzOptionCall : IDisposable
    {
        /// <summary>
        /// A bool field, so it reads false until set.
        /// </summary>
        private bool _enabled;
    }
}
