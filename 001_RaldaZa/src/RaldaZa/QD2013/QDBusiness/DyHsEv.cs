/*
 * Defines the arguments and the two event types for applying history rows with a conversion, plus
 * the ration-selection mode enum. Each event type is obtained by type from the event bus, which
 * needs its parameterless constructor.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 定额选择方式
    /// </summary>
    public enum 指定定额选择方式
    {
        指定定额
    }

    /// <summary>
    /// 调用行的数据做换算（单行指定定额）
    /// </summary>
    public class DyHsEvArgs : EventArgs
    {
        /// <summary>
        /// Values are set only here, so subscribers cannot replace them; the rows list itself is
        /// the caller's instance and is shared.
        /// </summary>
        public DyHsEvArgs(object sender, List<DocRowInfo> rows, 指定定额选择方式 mode, bool isSingle)
        {
            Sender = sender;
            Rows = rows;
            Mode = mode;
            IsSingle = isSingle;
        }

        public object Sender { get; private set; }
        public List<DocRowInfo> Rows { get; private set; }
        public 指定定额选择方式 Mode { get; private set; }
        public bool IsSingle { get; private set; }
    }

    /// <summary>
    /// 事件：调用行的数据做换算
    /// </summary>
    public class DyHsEv : TrainEvent<DyHsEvArgs>
    {
    }

    /// <summary>
    /// 事件：解除单元格的编辑状态
    /// </summary>
    public class UnLockDyDeEv : TrainEvent<EventArgs>
    {
    }
}
