/*
 * Trigger registry contract: bind by type or by instance, dispatch after an action, and fetch a
 * trigger by type.
 */
using System;

namespace RaldaZa.QD2013.Interface
{
    /// <summary>
    /// 触发器管理
    /// </summary>
    public interface INotifies
    {
        bool BindTo(Type type);

        bool BindTo(INotify notify);

        void AfterPerformAtion(object sender, NotifyArgs e);

        INotify Get<T>();
    }
}
