using System.Collections.Generic;
using QB.Core.DataModels;
using QB.Model;

namespace QB.Core.Services
{
    /// <summary>
    /// 投标文件检查: extracts a bid's unit projects as price rows (its ParseResult).
    /// </summary>
    public class DefaultBiddingChecker
    {
        /// <summary>
        /// The document, with ParseResult set to one row per unit project (the root's catalogs), each
        /// with its bill items' total rounded to decimalPlaces.
        /// </summary>
        public Document Extract(Document document, string productType, int decimalPlaces)
        {
            List<AmountCompareDataModel> rows = new List<AmountCompareDataModel>();
            if (document.RootCatalog != null && document.RootCatalog.Catalogs != null)
            {
                foreach (Catalog unit in document.RootCatalog.Catalogs)
                {
                    decimal total = 0m;
                    AddTotals(unit, ref total);
                    rows.Add(new AmountCompareDataModel
                    {
                        BH = unit.BH,
                        MC = unit.MC,
                        TotalPrice = System.Math.Round(total, decimalPlaces, System.MidpointRounding.AwayFromZero),
                        Document = document,
                        TDocument = document
                    });
                }
            }
            document.ParseResult = rows;
            return document;
        }

        private static void AddTotals(Catalog catalog, ref decimal total)
        {
            if (catalog.XmItems != null)
                foreach (XmItem item in catalog.XmItems)
                    total += item.HJ;
            if (catalog.Catalogs != null)
                foreach (Catalog child in catalog.Catalogs)
                    AddTotals(child, ref total);
        }
    }
}
