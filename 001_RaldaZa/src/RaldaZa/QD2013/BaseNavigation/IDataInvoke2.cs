using System;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// A navigation content that hands the row chosen on it to its host.
    /// </summary>
    public interface IDataInvoke2
    {
        event EventHandler<EventArgs<InvokeDataObj>> OnInvokeData;
    }
}
