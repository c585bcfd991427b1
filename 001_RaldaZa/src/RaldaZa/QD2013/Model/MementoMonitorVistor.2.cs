/*
 * Gives static access to one shared memento monitor: callers assign Monitor, then read Mementoes,
 * which forwards to it.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 用于监视工程加载和保存时数据设置和提取 。这是访问接口
    /// </summary>
    public abstract class MementoMonitorVistor
    {
        public static IMementoMonitor Monitor;
        private static int autoCount = 0;
        /// <summary>
        /// 获取这次任务的数据保存
        /// </summary>
        public static IEnumerable<IMemento> Mementoes
        {
            get
            {
                // Reading Mementoes before Monitor is assigned throws ArgumentNullException.
                if (Monitor == null)
                    throw new ArgumentNullException("Monitor");
                return Monitor.Mementoes;
            }
        }
    }
}
