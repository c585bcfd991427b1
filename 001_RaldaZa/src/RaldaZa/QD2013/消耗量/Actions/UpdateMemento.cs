/*
 * CompoundActionMementoMonitor is an undo record named after a command. UpdateMemento runs its
 * update action at once and then keeps that record.
 */
using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.消耗量.Actions
{
    /// <summary>
    /// 一个命令的撤销记录（以命令名称为名）
    /// </summary>
    public class CompoundActionMementoMonitor : GenAndSetMementoMonitor
    {
        public CompoundActionMementoMonitor(string title, Document document)
            : base(null, document)
        {
            Name = title;
        }
    }

    /// <summary>
    /// 改动之后的重算：建立时即重算，其撤销记录为 mementos
    /// </summary>
    public class UpdateMemento
    {
        /// <summary>
        /// A null update is skipped, but the monitor is stored in any case.
        /// </summary>
        public UpdateMemento(Action update, CompoundActionMementoMonitor monitor)
        {
            if (update != null)
                update();
            mementos = monitor;
        }

        public CompoundActionMementoMonitor mementos { get; private set; }
    }
}
