/*
 * Keeps at most one notification object per concrete type and, after an action runs, passes the
 * same NotifyArgs to each of them in turn. Registration goes through BindTo, by type or by
 * instance, and Get<T> looks one up by its exact type.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Interface;

namespace RaldaZa.QD2013.Base
{
    /// <summary>
    /// 通知管理
    /// </summary>
    /// <remarks>在视图涉及的所有窗口只建立一个Notifies 实例,共用该实例处理各种事件</remarks>
    public class Notifies : INotifies
    {
        /// <summary>
        /// Keyed by each notification's runtime type, so a subclass is registered separately from
        /// its base class.
        /// </summary>
        private Dictionary<Type, INotify> notifies = new Dictionary<Type, INotify>();

        /// <summary>
        /// 按类型建立并登记一个通知；该类型已登记时不再建立，返回 false
        /// </summary>
        public bool BindTo(Type type)
        {
            if (notifies.ContainsKey(type))
                return false;
            // Checking first avoids building an instance that would be refused; the type needs a
            // parameterless constructor and must implement INotify, or the call or the cast
            // throws.
            return BindTo((INotify)Activator.CreateInstance(type));
        }

        /// <summary>
        /// 登记一个通知实例；同类型的已登记时返回 false
        /// </summary>
        public bool BindTo(INotify notify)
        {
            if (notifies.ContainsKey(notify.GetType()))
                return false;
            notifies.Add(notify.GetType(), notify);
            return true;
        }

        /// <summary>
        /// 操作执行后，依次通知所有登记的对象
        /// </summary>
        public void AfterPerformAtion(object sender, NotifyArgs e)
        {
            // Calls follow the dictionary's enumeration order, which is not guaranteed to match
            // registration order.
            foreach (var notify in notifies.Values)
            {
                notify.Exec(e);
            }
        }

        public INotify Get<T>()
        {
            INotify notify;
            // Lookup is by exact type, so an interface or base type as T finds nothing; a miss
            // leaves notify null.
            notifies.TryGetValue(typeof(T), out notify);
            return notify;
        }
    }
}
