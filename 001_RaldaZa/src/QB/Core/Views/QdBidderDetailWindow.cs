using QB.Core.DataModels;
using QB.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QB.Core.Views
{
    /// <summary>
    /// 清单审查明细: one bidder's items of the chosen group; the view is put in Panel1.
    /// </summary>
    public class QdBidderDetailWindow : Form
    {
        public QdBidderDetailWindow(Bidder bidder, DocumentRoot root, string group)
        {
            BidderDetailViewModel = new QdBidderDetailViewModel(bidder, group);
            Panel1 = new Panel { Dock = DockStyle.Fill };
            Controls.Add(Panel1);
            Text = "清单审查明细 - " + (bidder == null ? "" : bidder.Name);
            Width = 800;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
        }

        public Panel Panel1 { get; private set; }

        public QdBidderDetailViewModel BidderDetailViewModel { get; private set; }
    }

    /// <summary>
    /// A bidder's items of a 清单审查 group: 所有标段共有项目 its priced items, 遍溢 the items only it or
    /// only the tender has, its own code the items whose total is not quantity × unit price.
    /// </summary>
    public class QdBidderDetailViewModel
    {
        public QdBidderDetailViewModel(Bidder bidder, string group)
        {
            Bidder = bidder;
            Group = group;
            BidderPrices prices = bidder == null ? new BidderPrices() : bidder.Prices;
            if (group == "所有标段共有项目")
                Rows = prices.Prices.ToList();
            else if (group == "遍溢")
                Rows = prices.VoidPrices.Concat(prices.MorePrices).ToList();
            else
                Rows = prices.Prices.Where(p => p.Original != p.TotalPrice).ToList();
        }

        public Bidder Bidder { get; private set; }

        public string Group { get; private set; }

        public List<QdPriceItem> Rows { get; private set; }
    }

    /// <summary>
    /// The rows of a bidder's 清单审查明细: code, name, unit, quantity, unit price, total, quantity ×
    /// unit price and state.
    /// </summary>
    public class QdBidderDetailView : UserControl
    {
        public QdBidderDetailView(QdBidderDetailViewModel viewModel)
        {
            Dock = DockStyle.Fill;
            Grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false };
            foreach (var column in new[] { new[] { "编码", "BH" }, new[] { "名称", "MC" }, new[] { "单位", "DW" }, new[] { "工程量", "SL" }, new[] { "综合单价", "DJ" }, new[] { "合价", "HJ" }, new[] { "工程量×单价", "TotalPrice" }, new[] { "状态", "ItemState" } })
                Grid.Columns.Add(column[1], column[0]);
            foreach (QdPriceItem row in viewModel.Rows)
                Grid.Rows.Add(row.Item.BH, row.Item.MC, row.Item.DW, row.Item.SL, row.Item.DJ, row.Original, row.TotalPrice, row.ItemState);
            Controls.Add(Grid);
        }

        public DataGridView Grid { get; private set; }
    }
}
