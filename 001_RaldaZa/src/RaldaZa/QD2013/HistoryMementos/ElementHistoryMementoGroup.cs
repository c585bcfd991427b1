using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.HistoryMementos
{
    /// <summary>
    /// 基625定额或者单项历史类型
    /// 记录历史的时候，应使用此历史
    /// </summary>
    public class ElementHistoryMementoGroup : HistoryMemento
    {
        /// <summary>
        /// Several mementos recorded as one undo step.
        /// </summary>
        private readonly List<IMemento> _iMementoList;
    }
}
