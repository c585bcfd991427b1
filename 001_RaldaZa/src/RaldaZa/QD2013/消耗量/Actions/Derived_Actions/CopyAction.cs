using System.Globalization;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Puts the focused line on the clipboard as a row of text, its 编号, 名称, 规格, 单位, 类别, 单价
    /// and 数量 separated by tabs (what 消耗量.粘贴 reads, and what a spreadsheet takes). Changes no
    /// line, always returns null and records no undo entry.
    /// </summary>
    [Cmd("消耗量.复制")]
    public class CopyAction:XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            HLItem hl = this.View == null ? null : this.TreeList.GetFocusedRow() as HLItem;
            if (hl == null)
                return null;
            Clipboard.SetText(string.Join("\t", hl.BH, hl.MC, hl.GG, hl.DW, hl.LB,
                hl.DJ.ToString(CultureInfo.InvariantCulture), hl.SL.ToString(CultureInfo.InvariantCulture)));
            return null;
        }
    }
}
