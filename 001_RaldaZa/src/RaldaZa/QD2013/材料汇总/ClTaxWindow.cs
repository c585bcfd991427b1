/*
 * Lets the user enter one tax percentage for a list of summary items. ClTaxWindow reads its text
 * box when OK is pressed and wraps the rate and the items in a ClTaxResult. That result writes the
 * rate and a rounded tax-inclusive price into each item and returns a rebind step for the model.
 * ClHzListExpansions gives a new list holding the same items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 计算税后单价：输入税率（txtTax, %），确定后 Result 给出各汇总项的税率与含税单价
    /// </summary>
    public class ClTaxWindow : WindowBase3
    {
        private readonly List<ClHzItem> items;
        private readonly TextBox txtTax;

        public ClTaxWindow(List<ClHzItem> items)
        {
            this.items = items;
            var label = new Label { Name = "lblTax", Text = "税率(%)：", Location = new Point(12, 20), AutoSize = true };
            this.txtTax = new TextBox { Name = "txtTax", Text = "13", Location = new Point(110, 16), Width = 160 };
            this.pnlClient.Controls.Add(label);
            this.pnlClient.Controls.Add(this.txtTax);
            this.Text = "计算税后单价";
        }

        /// <summary> 确定时的结果 </summary>
        public ClTaxResult Result { get; private set; }

        protected override void OnOk()
        {
            double rate;
            // Parsing uses the invariant culture, so the decimal point must be '.'. Text that does
            // not parse, such as empty input, gives a rate of 0.
            if (!double.TryParse(this.txtTax.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out rate))
                rate = 0;
            this.Result = new ClTaxResult(this.items, rate);
        }
    }

    /// <summary>
    /// 计算税后单价的结果：税率与要计算的汇总项
    /// </summary>
    public class ClTaxResult
    {
        private readonly List<ClHzItem> items;

        public ClTaxResult(List<ClHzItem> items, double rate)
        {
            this.items = items;
            this.Rate = rate;
        }

        /// <summary> 税率（%） </summary>
        public double Rate { get; private set; }

        /// <summary>
        /// 各汇总项取税率（Shuil）与含税单价（Sj_Hsj = 单价 ×（1 + 税率），两位小数）；Item1 为计算后的汇总项，Item2 为计算的项数
        /// </summary>
        public Tuple<List<ClHzItem>, int> ApplyActionsToClhzList()
        {
            foreach (var item in this.items)
            {
                item.Shuil = this.Rate;
                // Items are changed in place, and the returned list is the same list object.
                // Example: DJ 100 at rate 13 gives 113.00, rounded to two places with halves away
                // from zero.
                item.Sj_Hsj = Math.Round(item.DJ * (1 + this.Rate / 100), 2, MidpointRounding.AwayFromZero);
            }
            return Tuple.Create(this.items, this.items.Count);
        }

        /// <summary>
        /// 计算之后对页面数据要做的：按新值重新显示材料树
        /// </summary>
        public List<Action<ClhzDataModel>> GetExtraActions()
        {
            // The step rebinds the tree through UpdateDataSource; the caller must run it with the
            // model.
            return new List<Action<ClhzDataModel>> { model => model.UpdateDataSource() };
        }
    }

    public static class ClHzListExpansions
    {
        /// <summary>
        /// 汇总项的列表（一份新的列表，项相同）
        /// </summary>
        public static List<ClHzItem> GetListItem(this List<ClHzItem> list)
        {
            // A shallow copy: adding or removing in the result leaves the source list alone, but
            // the items themselves are shared.
            return list.ToList();
        }
    }
}
