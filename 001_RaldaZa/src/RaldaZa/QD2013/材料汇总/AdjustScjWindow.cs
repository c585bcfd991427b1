/*
 * Two dialogs built on WindowBase3 add their own inputs to its client panel and act in OnOk. One
 * rescales the market prices of the given summary items by a percentage; the other only collects a
 * risk range as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 调整市场价：汇总项的市场价（与单价）按输入的百分比（txtRate，可为负）调整；Result 为调整后的汇总项
    /// </summary>
    public class AdjustScjWindow : WindowBase3
    {
        private readonly List<ClHzItem> items;
        private readonly TextBox txtRate;

        public AdjustScjWindow(List<ClHzItem> items)
        {
            this.items = items;
            var label = new Label { Name = "lblRate", Text = "调整幅度(%)：", Location = new Point(12, 20), AutoSize = true };
            this.txtRate = new TextBox { Name = "txtRate", Text = "0", Location = new Point(110, 16), Width = 160 };
            this.pnlClient.Controls.Add(label);
            this.pnlClient.Controls.Add(this.txtRate);
        }

        /// <summary> 调整后的汇总项 </summary>
        public List<ClHzItem> Result { get; private set; }

        protected override void OnOk()
        {
            double rate;
            // Parsing uses the invariant culture, so 5.5 is read, but 5,5 or any other invalid
            // text falls back to 0, which only rounds the prices.
            if (!double.TryParse(this.txtRate.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out rate))
                rate = 0;
            foreach (var item in this.items)
            {
                // The new price is based on DJ, which is then overwritten, so repeated adjustments
                // compound: DJ 12.34 at 10% gives 13.574, rounded to 13.57, and a second 10%
                // starts from 13.57.
                double price = Math.Round(item.DJ * (1 + rate / 100), 2, MidpointRounding.AwayFromZero);
                item.市场价 = price;
                item.UnitPrice市场价 = price;
                item.E_UnitPrice = "市场价调整";
                item.DJ = price;
            }
            // Result is the same list that was passed in; its items were already changed in place.
            this.Result = this.items;
        }
    }

    /// <summary>
    /// 设置风险范围：列出所选材料（lstNames），输入风险幅度（txtFxfw, %）
    /// </summary>
    public class SetFxfwWindow : WindowBase3
    {
        private readonly TextBox txtFxfw;

        public SetFxfwWindow(IEnumerable<string> names)
        {
            var list = new ListBox { Name = "lstNames", Location = new Point(12, 8), Size = new Size(270, 60) };
            foreach (var name in names)
                list.Items.Add(name);
            var label = new Label { Name = "lblFxfw", Text = "风险幅度(%)：", Location = new Point(12, 80), AutoSize = true };
            this.txtFxfw = new TextBox { Name = "txtFxfw", Text = "5", Location = new Point(110, 76), Width = 160 };
            this.pnlClient.Controls.Add(list);
            this.pnlClient.Controls.Add(label);
            this.pnlClient.Controls.Add(this.txtFxfw);
            this.ClientSize = new Size(300, 160);
        }

        /// <summary> 输入的风险幅度（%） </summary>
        public string Fxfw { get; private set; }

        protected override void OnOk()
        {
            // The text is only trimmed, not checked as a number; the list of names is for display
            // and is never read back.
            this.Fxfw = this.txtFxfw.Text.Trim();
        }
    }
}
