/*
 * Download operation implementing IXxjDownLoad and IDisposable that holds a Task, a
 * CancellationTokenSource, boolean cancel flags and a static instance.
 */
using System;
using System.CodeDom;
using System.Threading;
using System.Threading.Tasks;
using RaldaZa.QD2013.QDCommon.XxjServiceReference;
 namespace RaldaZa.QD2013.QDCommon.Utils
{
    /// <summary>
    /// 造价项目 -&gt; 下载指定wcf服务信息中的指数
    /// <para>实现类型：对象实例化类型</para>
    /// <para>依赖服务类：下载，CloudWebServicesSoapClient</para>
    /// </summary>
    public partial class XxjDownLoadMethod : IXxjDownLoad, IDisposable
    {
        private bool isCancel;
        private CancellationTokenSource tokenSource;
        private Task task;
        /// <summary>
        /// Kept apart from isCancel; the two flags are separate fields, and this one starts false.
        /// </summary>
        private bool XXJ_isCancel = false;
        internal static XxjDownLoadMethod _instance;
    }
}
