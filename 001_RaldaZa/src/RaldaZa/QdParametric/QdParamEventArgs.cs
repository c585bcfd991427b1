/*
 * Declares the delegates and argument classes for the events raised around parametric listing
 * work: a selected work content changing, a ration being used, components being applied or
 * analysed, options changing, the batch button being clicked and listing features having been
 * analysed. The first two delegates take only the arguments, while the rest follow the
 * sender-plus-arguments pattern. Several argument classes carry no data, so the event itself is
 * the whole message.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// Unlike the sender-based delegates below, this one and RationUsedEventHandler receive only
    /// the arguments, so a handler cannot tell which object raised the event.
    /// </summary>
    public delegate void SelectedRationChangedEventHandler(SelectedRationChangedEventArgs e);

    public delegate void RationUsedEventHandler(RationUsedEventArgs e);

    public delegate void ComponentsAppliedEventHandler(object sender, ComponentsAppliedEventArgs e);

    public delegate void ComponentsAnalyzedEventHandler(object sender, ComponentsAnalyzedEventArgs e);

    public delegate void OptionsChangedEventHandler(object sender, OptionsChangedEventArgs e);

    public delegate void BatchClickedEventHandler(object sender, BatchClickedEventArgs e);

    public delegate void AfterQdtzAnalysedEventHandler(object sender, AfterQdtzAnalysedEventArgs e);

    /// <summary>
    /// 选中的工作内容（定额）发生改变
    /// </summary>
    public class SelectedRationChangedEventArgs : EventArgs
    {
        public SelectedRationChangedEventArgs(WorkContentItemModel workContent)
        {
            this.WorkContent = workContent;
        }

        public WorkContentItemModel WorkContent { get; private set; }
    }

    /// <summary>
    /// 使用定额
    /// </summary>
    public class RationUsedEventArgs : EventArgs
    {
        public RationUsedEventArgs(QdComponent component)
        {
            this.Component = component;
        }

        public QdComponent Component { get; private set; }
    }

    /// <summary>
    /// 部件已应用到清单
    /// </summary>
    public class ComponentsAppliedEventArgs : EventArgs
    {
        /// <summary>
        /// Has a public setter and no constructor to require it, unlike the constructor-filled
        /// arguments above, so it stays null unless the raiser sets it.
        /// </summary>
        public string Qd_Id { get; set; }
    }

    public class ComponentsAnalyzedEventArgs : EventArgs
    {
    }

    public class OptionsChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// 批量按钮被单击，带当前全部工作内容
    /// </summary>
    public class BatchClickedEventArgs : EventArgs
    {
        /// <summary>
        /// There is no constructor to fill it, so handlers may receive null if the raiser leaves it
        /// unset.
        /// </summary>
        public List<WorkContentItemModel> Items { get; set; }
    }

    public class AfterQdtzAnalysedEventArgs : EventArgs
    {
    }
}
