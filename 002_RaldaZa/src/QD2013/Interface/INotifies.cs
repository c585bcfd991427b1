/*
 * Binds by Type or by an INotify, gets an INotify for T, and takes after-action events.
 */
using System;

namespace RaldaZa.QD2013.Interface
{
    public interface INotifies
    {
        bool BindTo(Type type);

        bool BindTo(INotify notify);

        void AfterPerformAtion(object sender, NotifyArgs e);

        INotify Get<T>();
    }
}
