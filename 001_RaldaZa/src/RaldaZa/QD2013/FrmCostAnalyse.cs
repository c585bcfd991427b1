/*
 * Defines the brand-price separator, the local/remote product enum, a cost-analysis window and a
 * formatter for brand prices. The window is filled through its properties before it is shown. Each
 * time it becomes visible it lists the brands with their prices and a summary line, and it sets
 * Result when confirmed. ClHz.Format joins brand/price pairs with SPLIT3 into one text.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 程序中的分隔符
    /// </summary>
    public static class Instance
    {
        /// <summary> 品牌价各项之间的分隔符 </summary>
        public const char SPLIT3 = ';';
    }
}

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 产品是异地还是当地的
    /// </summary>
    public enum EnumProductType
    {
        当地,
        异地,
    }

    /// <summary>
    /// 成本分析：一种材料的各品牌与其折算单价（lstBrands）、标准单价、最小采购量与产品来源；确定（Result）时记下分析
    /// </summary>
    public class FrmCostAnalyse : WindowBase3
    {
        private readonly ListView lstBrands;
        private readonly Label lblInfo;

        public FrmCostAnalyse(string name)
        {
            // The controls are built in code and placed on the base window's pnlClient.
            this.lstBrands = new ListView { Name = "lstBrands", View = System.Windows.Forms.View.Details, Location = new Point(8, 8), Size = new Size(380, 110), FullRowSelect = true };
            this.lstBrands.Columns.Add("品牌", 220);
            this.lstBrands.Columns.Add("折算单价", 120);
            this.lblInfo = new Label { Name = "lblInfo", Location = new Point(8, 124), Size = new Size(380, 20) };
            this.pnlClient.Controls.Add(this.lstBrands);
            this.pnlClient.Controls.Add(this.lblInfo);
            this.ClientSize = new Size(400, 190);
            this.Text = "成本分析" + (string.IsNullOrEmpty(name) ? string.Empty : " - " + name);
            // Refreshes on every show, so properties set after construction but before showing are
            // displayed.
            this.VisibleChanged += (sender, e) => { if (this.Visible) this.ShowAnalyse(); };
        }

        public string[] BrandCols { get; set; } = new string[0];
        public double[] BrandDevPrice { get; set; } = new double[0];
        public EnumProductType ProductType { get; set; }
        public decimal MinMarketQuantity { get; set; }
        public double? StdUnitPrice { get; set; }

        /// <summary> 用户按了确定 </summary>
        public bool Result { get; private set; }

        private void ShowAnalyse()
        {
            this.lstBrands.Items.Clear();
            for (int i = 0; i < this.BrandCols.Length; i++)
            {
                // A brand with no matching price shows 0 instead of failing when the two arrays
                // differ in length.
                double price = i < this.BrandDevPrice.Length ? this.BrandDevPrice[i] : 0;
                // Up to four decimals in the invariant culture: 12.345678 shows as "12.3457" and 5
                // as "5".
                this.lstBrands.Items.Add(new ListViewItem(new[] { this.BrandCols[i], price.ToString("0.####", CultureInfo.InvariantCulture) }));
            }
            // A missing standard price shows as 0; the product type shows its enum name, 当地 or 异地.
            this.lblInfo.Text = string.Format(CultureInfo.InvariantCulture, "标准单价 {0:0.##}，最小采购量 {1}，{2}产品", this.StdUnitPrice ?? 0, this.MinMarketQuantity, this.ProductType);
        }

        protected override void OnOk()
        {
            // Result stays false when the window closes any other way.
            this.Result = true;
        }
    }

    /// <summary>
    /// 材料汇总的品牌价
    /// </summary>
    public static class ClHz
    {
        /// <summary> 品牌价的一项：品牌（p）与其单价文本（d） </summary>
        public class TH
        {
            public string p { get; set; }
            public string d { get; set; }
        }

        /// <summary>
        /// 品牌价各项写为 品牌|单价，以 SPLIT3 分隔；withEmpty 为假时略去没有品牌的项
        /// </summary>
        public static string Format(this List<TH> list, bool withEmpty)
        {
            // Example: [{A,10},{"",5}] gives "A|10" without empties and "A|10;|5" with them; a
            // null brand counts as empty.
            return string.Join(Instance.SPLIT3.ToString(), list.Where(t => withEmpty || !string.IsNullOrEmpty(t.p)).Select(t => t.p + "|" + t.d));
        }
    }
}
