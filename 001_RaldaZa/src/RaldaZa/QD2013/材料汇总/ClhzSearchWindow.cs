/*
 * Two small dialogs built on WindowBase3, each of which adds a label and a text box to its
 * pnlClient panel in the constructor. The search window only exposes its box, and callers read the
 * entered text from it. The batch-selection window keeps a callback. When OK is handled, it parses
 * the box as a percentage and passes that number to the callback, or passes null when the text
 * cannot be parsed.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 查找用的搜索框：输入的文本（Text）
    /// </summary>
    public class SearchControl : TextBox
    {
    }

    /// <summary>
    /// 查找：搜索框（searchControl）中输入要找的文本，确定后查找
    /// </summary>
    public class ClhzSearchWindow : WindowBase3
    {
        public ClhzSearchWindow()
        {
            var label = new Label { Name = "lblSearch", Text = "查找：", Location = new Point(12, 20), AutoSize = true };
            // Search is only assigned here, so callers always reach this same box and read the
            // entered text through Search.Text.
            this.Search = new SearchControl { Name = "searchControl", Location = new Point(110, 16), Width = 160 };
            this.pnlClient.Controls.Add(label);
            this.pnlClient.Controls.Add(this.Search);
            this.Text = "查找";
        }

        /// <summary> 搜索框 </summary>
        public SearchControl Search { get; private set; }
    }

    /// <summary>
    /// 批量选择：输入占比（txtClp, %），确定后以其调用给定的操作；取消时以 null 调用
    /// </summary>
    public class BatchSelection : WindowBase3
    {
        private readonly TextBox txtClp;
        private readonly Action<double?> action;

        public BatchSelection(bool enableExportTempID, Action<double?> action)
        {
            this.action = action;
            this.EnableExportTempID = enableExportTempID;
            var label = new Label { Name = "lblClp", Text = "金额占比不小于(%)：", Location = new Point(12, 20), AutoSize = true };
            // The box starts at 5, so confirming without editing passes 5 to the callback.
            this.txtClp = new TextBox { Name = "txtClp", Text = "5", Location = new Point(140, 16), Width = 130 };
            this.pnlClient.Controls.Add(label);
            this.pnlClient.Controls.Add(this.txtClp);
            this.Text = "批量选择";
        }

        /// <summary> 可否导出临时编号（取自页面的数据） </summary>
        public bool EnableExportTempID { get; private set; }

        protected override void OnOk()
        {
            double value;
            // Parsing uses the invariant culture with NumberStyles.Float, which allows a point, a
            // sign, an exponent and surrounding spaces but no thousands separator. So "5.5" gives
            // 5.5 on any locale, while "5,5" or an empty box fails and the callback receives null.
            this.action(double.TryParse(this.txtClp.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : (double?)null);
        }
    }
}
