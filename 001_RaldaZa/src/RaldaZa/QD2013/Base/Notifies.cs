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
        /// At most one notify per type, since the dictionary is keyed by type.
        /// </summary>
        private Dictionary<Type, INotify> notifies = new Dictionary<Type, INotify>();
    }
}
