/*
 * Declares the event data for node-value edits, a wrapper that turns an optional predicate into a
 * row-visibility test, and the interfaces that an element-list form and its shown list expose for
 * filtering and rebinding.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 节点值的修改：改了的元素（ChangeNodes）与改之前的备忘（ChangeValue，与 ChangeNodes 同序）
    /// </summary>
    public class NodeValueChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Get-only, so callers fill the given list rather than replace it; entry i pairs with
        /// ChangeValue[i].
        /// </summary>
        public List<Element> ChangeNodes { get; } = new List<Element>();

        public List<IMemento> ChangeValue { get; set; } = new List<IMemento>();
    }

    /// <summary>
    /// 以函数过滤元素列表的行：函数为真的元素显示
    /// </summary>
    public class DelegateElementListFilterFunc
    {
        private readonly Func<Element, bool> _func;

        public DelegateElementListFilterFunc(Func<Element, bool> func)
        {
            _func = func;
        }

        public bool IsVisible(Element element)
        {
            // A null function shows every element; otherwise an element is shown only when the
            // function returns true.
            return _func == null || _func(element);
        }
    }

    /// <summary>
    /// 文档当前的元素列表窗体（如材料汇总）：操作的树、按函数过滤行、重新绑定
    /// </summary>
    public interface IFuatileBaseForm
    {
        cxTreeList OperatingTreeList { get; }

        void BandFilterData(cxTreeList treeList, DelegateElementListFilterFunc filter);

        void RefreshBands();

        /// <summary> 表中显示的内容 </summary>
        IFuatileShowList ShowList { get; }
    }

    /// <summary>
    /// 元素表显示的内容
    /// </summary>
    public interface IFuatileShowList
    {
        /// <summary> 各行按其所属重新显示 </summary>
        void AllFixOwnerIds();
    }
}
