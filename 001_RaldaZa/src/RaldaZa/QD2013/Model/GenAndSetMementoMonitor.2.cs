/*
 * A memento monitor that is itself the list of its mementoes, and holds another monitor in the
 * public Monitor field.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 用于监视工程加载和保存时数据设置和提取 
    /// </summary>
    public partial class GenAndSetMementoMonitor : List<IMemento>, IDisposable, IMementoMonitor
    {
        /// <summary>
        /// 记录了原来的Monitor 也
        /// </summary>
        public IMementoMonitor Monitor;
        /// <summary>
        /// 获取这次任务的数据保存
        /// </summary>
        public IEnumerable<IMemento> Mementoes
        {
            get
            {
                // The list itself is returned, not a copy.
                return this;
            }
        }
    }
}
