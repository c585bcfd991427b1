/*
 * Restores the consumption lines a material summary command changed, by undoing each saved memento
 * and then rebuilding the page from Model. UpdateAllZCJE refreshes only the tree's data source
 * without a rebuild. OldSelection records which summary items, consumption lines, line pairs and
 * bill items the command touched.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总.memento
{
    /// <summary>
    /// 材料汇总命令的撤销记录：撤销时把命令改动前的消耗量写回（ClhzDataModel.MapHLInfo 记下的），
    /// 再重新汇总页面；OldSelection 为命令所改的汇总项、消耗量与其对
    /// </summary>
    public class AfterMovePackageColumnMemento : SingleCmdMemento
    {
        /// <summary> 命令改动前的消耗量备忘 </summary>
        public List<IMemento> LineMementos { get; } = new List<IMemento>();

        /// <summary> 命令所在页面的数据 </summary>
        public ClhzDataModel Model { get; set; }

        /// <summary> 命令所改的行 </summary>
        public Selection OldSelection { get; } = new Selection();

        /// <summary>
        /// 撤销：消耗量按记下的倒序写回，页面重新汇总
        /// </summary>
        public void Undo(IDocumentWorkspace workspace)
        {
            // Undoing from last to first means a line recorded more than once ends up with the
            // value it had before its first change.
            for (int i = LineMementos.Count - 1; i >= 0; i--)
                LineMementos[i].UndoIt();
            // InitData runs after all lines are restored so the page is summarized from the old
            // values; with a null Model, only the lines are restored.
            if (Model != null)
                Model.InitData();
        }

        /// <summary>
        /// 按汇总项现在的值重新显示材料树（合计随之）
        /// </summary>
        public void UpdateAllZCJE()
        {
            // This is a lighter refresh than InitData: the items are not re-summarized, only shown
            // again.
            if (Model != null)
                Model.UpdateDataSource();
        }

        /// <summary> 命令所改的汇总项、消耗量、消耗量对与清单 </summary>
        public class Selection
        {
            public ClHzItem[] ClhzItems { get; set; }
            public HLItem[] HL { get; set; }
            /// <summary>
            /// Each entry holds one pair of material items, so Cl[i] lines up with the i-th changed
            /// row.
            /// </summary>
            public ClItem[][] Cl { get; set; }
            public XmItem[] Xm { get; set; }
        }
    }
}
