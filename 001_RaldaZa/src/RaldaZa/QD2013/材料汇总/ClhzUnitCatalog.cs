/*
 * Types used when material codes are replaced across unit projects. The catalog keys each unit's
 * bill by unit code and searches the bills' item lists in dictionary order. An item list can swap
 * one line for another in place. ChangedClHzEventArgs carries the changed summary items and an
 * after-action. TriggerAfter first raises the EventCenter notification and then runs that action.
 * For XmBhReplaceAction, the action calls InitData on the page's ClhzDataModel.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 工程量清单目录：各单位工程的材料表（按单位编号），替换编码时一并改动
    /// </summary>
    public class ClhzUnitCatalog
    {
        /// <summary> 各单位工程的材料表，按单位编号 </summary>
        public Dictionary<string, ClhzUnitBill> DwgcEqualsByCompareToCatalogXu { get; } = new Dictionary<string, ClhzUnitBill>();

        /// <summary> 序号为 xh 的材料；没有时为 null </summary>
        public HLItem GetGclbH(int xh)
        {
            // The search stops at the first bill holding that Xh. If two bills share an Xh, the
            // result depends on the dictionary's enumeration order.
            foreach (ClhzUnitBill bill in DwgcEqualsByCompareToCatalogXu.Values)
            {
                HLItem item = bill.ItemList.Find(p => p.Xh == xh);
                if (item != null)
                    return item;
            }
            return null;
        }

        /// <summary> 各材料表中第一条满足 match 的材料；没有时为 null </summary>
        public HLItem FindItemInAll(Predicate<HLItem> match)
        {
            // Only the first match is returned, and later bills are not searched once one is
            // found.
            foreach (ClhzUnitBill bill in DwgcEqualsByCompareToCatalogXu.Values)
            {
                HLItem item = bill.ItemList.Find(match);
                if (item != null)
                    return item;
            }
            return null;
        }
    }

    /// <summary>
    /// 一个单位工程的材料表
    /// </summary>
    public class ClhzUnitBill : Element
    {
        public ClhzUnitItemList ItemList { get; } = new ClhzUnitItemList();

        /// <summary> 单位编号 </summary>
        public string BH { get; set; }
    }

    public class ClhzUnitItemList : List<HLItem>
    {
        /// <summary> 以 item 替换 old（没有 old 时加入 item） </summary>
        public void ReplaceOrAdd(HLItem old, HLItem item)
        {
            // IndexOf uses HLItem equality. For [a,b,c], ReplaceOrAdd(b,d) gives [a,d,c], keeping
            // the position. ReplaceOrAdd(x,d) with x absent gives [a,b,c,d].
            int index = IndexOf(old);
            if (index < 0)
                Add(item);
            else
                this[index] = item;
        }
    }

    /// <summary>
    /// 材料汇总改动之后的处理
    /// </summary>
    public interface IClhzAfterAction
    {
        void Run();
    }

    /// <summary>
    /// 替换编码之后：材料汇总页按工程现在的材料重新汇总
    /// </summary>
    public class XmBhReplaceAction : IClhzAfterAction
    {
        private readonly IDocumentWorkspace _workspace;

        public XmBhReplaceAction(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public void Run()
        {
            // A null workspace, or current data that is not a ClhzDataModel, makes Run do nothing.
            var model = _workspace == null ? null : _workspace.CurrentData as ClhzDataModel;
            if (model != null)
                model.InitData();
        }
    }

    /// <summary>
    /// 材料汇总的一次修改：通知修改用例已改（EventCenter），再执行修改之后的处理
    /// </summary>
    public class ChangedClHzEventArgs : EventArgs
    {
        private readonly ClHzItems _hzs;
        private readonly IClhzAfterAction _after;

        public ChangedClHzEventArgs(ClHzItems hzs, IDocumentWorkspace workspace, IClhzAfterAction after)
        {
            _hzs = hzs;
            Workspace = workspace;
            _after = after;
        }

        public IDocumentWorkspace Workspace { get; private set; }

        public void TriggerAfter()
        {
            // Listeners are notified before the after-action runs. A null after-action only skips
            // the second step.
            EventCenter.OnHzModifyUseCaseChanged(_hzs, "替换编码");
            if (_after != null)
                _after.Run();
        }
    }

    /// <summary> 替换材料时的询问 </summary>
    public static class MessageBoxTls
    {
        /// <summary> 来源类型为 sourceType 的材料可否在各单位工程中一并替换：都可以 </summary>
        public static bool IsCanReplaceAllCustomSourceType(string sourceType)
        {
            // sourceType is not read: every source type gets true.
            return true;
        }
    }
}
