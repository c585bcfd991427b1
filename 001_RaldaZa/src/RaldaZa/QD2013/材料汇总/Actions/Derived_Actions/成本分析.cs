/*
 * Opens a cost-analysis form for each selected row whose price source is one of four types and
 * whose price for that type is positive. The form gets the row's brand entries from PPJH, a
 * developed price per brand row, the product type and the standard unit price. When the user
 * confirms, PPJH is rewritten as the brand prices at four decimals and PPJT as brand/price pairs
 * at two decimals. It returns null, so no undo entry is made.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.成本分析")]
    public class 成本分析 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            if (CurrentNodes.Count == 0) { return null; }
            string[] typeList = { "市场价调整", "加权平均", "综合后信息价取定", "信息价取定" };
            // Each node is matched to the first ListItem row with the same merged code and name,
            // and the filter tests that row, but the node's own tag is what the query yields.
            // typeList's order pairs indexes 0 to 3 with UnitPrice市场价, UnitPrice加权平均,
            // UnitPrice综合后信息价取定 and UnitPrice信息价.
            var selects = from s in CurrentNodes
                          let selectTag = s.Tag as ClHzItem
                          let selectItem = ClhzModel.ListItem.AsParallel().
                          FirstOrDefault(f => f.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == selectTag.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位))
                          where string.IsNullOrEmpty((selectItem.E_UnitPrice)) == false && 
                          typeList.Contains(selectItem.E_UnitPrice) &&
                          ((selectItem.E_UnitPrice == typeList[0] && selectItem.UnitPrice市场价 > 0) ||
                          (selectItem.E_UnitPrice == typeList[1] && selectItem.UnitPrice加权平均 > 0) ||
                          (selectItem.E_UnitPrice == typeList[2] && selectItem.UnitPrice综合后信息价取定 > 0) ||
                          (selectItem.E_UnitPrice == typeList[3] && selectItem.UnitPrice信息价 > 0))
                          select selectTag;

            foreach (var selectItem in selects)
            {
                FrmCostAnalyse form = new FrmCostAnalyse(selectItem.Name);
                form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                // PPJH is split on SPLIT3, and the text after the first '|' of each part is the
                // merged code and name used to find that brand's row.
                form.BrandCols = selectItem.PPJH.Split(RaldaZa.QD2013.Instance.SPLIT3);
                List<ClHzItem> brandCols = new List<ClHzItem>();
                foreach (var item in form.BrandCols)
                {
                    // A brand key that matches no row adds null, kept in place so brandCols lines
                    // up with BrandCols by index.
                    brandCols.Add(ClhzModel.ListItem.FirstOrDefault(s => s.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == (item.Split('|')[1])));
                }
                // AsOrdered keeps the parallel results in brand order. When a row's KcDW and
                // DwDeveloping are both not "/", its UnitPrice214 is divided by DwDeveloping as a
                // decimal, so 50 over "10" gives 5. Otherwise the row's UnitPrice214 is used, or 0
                // if null, and a missing row gives 0.
                var brandDevPrice = brandCols.
                    AsParallel().AsOrdered().Select(delegate (ClHzItem r)
                    {
                        if (r != null)
                            return (r.KcDW != "/" && r.DwDeveloping != "/") ? (double)((decimal)r.UnitPrice214.Value / r.DwDeveloping.Desimal()) : r.UnitPrice214 ?? 0;
                        else
                            return 0;
                    }).
                ToList();
                form.BrandDevPrice = brandDevPrice.ToArray();

                form.ProductType = selectItem.HelpCategory == "异地" ? EnumProductType.异地 : EnumProductType.当地;
                form.MinMarketQuantity = selectItem.DwDeveloping.Desimal();
                // The standard price follows the same source order as typeList, with UnitPrice信息价
                // as the last case.
                form.StdUnitPrice = selectItem.E_UnitPrice == "市场价调整" ? selectItem.UnitPrice市场价 : (selectItem.E_UnitPrice == "加权平均" ? selectItem.UnitPrice加权平均 : (selectItem.E_UnitPrice == "综合后信息价取定" ? selectItem.UnitPrice综合后信息价取定 : selectItem.UnitPrice信息价) ?? 0);

                form.ShowDialog();
                // A form that is not confirmed leaves the row unchanged, and the loop moves on to
                // the next one.
                if (!form.Result) continue;


                // PPJH is replaced by the computed prices, not the original brand strings, each
                // rounded to four decimals: 5.12346 becomes 5.1235.
                string brandDevPriceString = string.Join(RaldaZa.QD2013.Instance.SPLIT3.ToString(), brandDevPrice.Select(x => Program.ToString(Math.Round(x, 4))));
                selectItem.PPJH = brandDevPriceString;
                List<ClHz.TH> list = new List<ClHz.TH>();
                for (int i = 0; i < form.BrandCols.Length; i++)
                {
                    // BrandCols[i] and brandDevPrice[i] share an index, and the price is rounded
                    // to two decimals here, so 5.1235 is stored as 5.12.
                    list.Add(new ClHz.TH { p = form.BrandCols[i], d = Program.ToString(Math.Round(brandDevPrice[i], 2)) });
                }
                selectItem.PPJT = list.Format(false);


            }
            return null;
        }
    }
}
