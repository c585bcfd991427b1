/*
 * Passes a chosen ration number and the way it was invoked on to whatever handler the caller
 * assigned to OnUpdate; Update does nothing while no handler is set.
 */
using System;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 调用方记下所选定额序号（及调用方式）的地方
    /// </summary>
    public class NdColumn
    {
        public Action<string, InvokeDataActionKind> OnUpdate;

        public void Update(string nd, InvokeDataActionKind kind)
        {
            if (this.OnUpdate != null)
                this.OnUpdate(nd, kind);
        }
    }
}
