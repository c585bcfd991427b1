/*
 * A catalog comparison outcome for one bidder, holding the bidder result, bidder, document and
 * validity. ChangeToCompareResult flattens it into a general CompareResult. ShowDetails turns the
 * Details list of CatalogCompareResult entries into display rows in Items. Details and Items are
 * filled separately, so Items stays stale until ShowDetails runs again after Details changes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using QB.Core.Base;
using QB.Model;
using System.Xml.Serialization;

namespace QB.Core.DataModels
{
    [Serializable]
    public class CatalogCompareResultDataModel : TypeConvert
    {
        BidderResult bResult;
        Bidder bidder;
        Document doc;
        string tBR;
        string message;
        bool isValid;
        string resultTypeName;
        string memberpath;
        Catalog value1;
        List<CatalogCompareResultColumnDataModel> colList;

        public BidderResult BidderResult { get => bResult; set => bResult = value; }
        public Bidder Bidder { get => bidder; set => bidder = value; }
        public Document Document { get => doc; set => doc = value; }
        public string TBR { get => tBR; set => tBR = value; }
        [TypeConvert]
        public string Message { get => message; set => message = value; }
        [TypeConvert]
        public bool IsValid { get => isValid; set => isValid = value; }
        [TypeConvert]
        public string ResultTypeName { get => resultTypeName; set => resultTypeName = value; }
        /// <summary>
        /// This is the source list for ShowDetails. It is an auto-property and is not backed by
        /// colList.
        /// </summary>
        public List<CatalogCompareResult> Details { get; set; }
        public string MemberPath { get => memberpath; set => memberpath = value; }
        [TypeConvert]
        public Catalog Value1 { get => value1; set => value1 = value; }
        public List<CatalogCompareResultColumnDataModel> Items { get => colList; set => colList = value; }

        /// <summary>
        /// The new CompareResult keeps bResult as its read-only BidderResult. Document goes to
        /// Value1 and Bidder to Value2. Only Message, IsValid and ResultTypeName are copied, so the
        /// Catalog in Value1, TBR, MemberPath and Items are left out.
        /// </summary>
        public CompareResult ChangeToCompareResult()
        {
            CompareResult cResult = new CompareResult(bResult);         
            cResult.Message = this.message;
            cResult.IsValid = this.isValid;
            cResult.Value1 = this.Document;
            cResult.Value2 = this.Bidder;
            cResult.ResultTypeName = this.resultTypeName;

            return cResult;
        }

        /// <summary>
        /// When Details is null, Items keeps whatever it held before. Otherwise each call replaces
        /// Items with a new list, so an empty Details yields an empty Items.
        /// </summary>
        public void ShowDetails()
        {
            if (Details != null)
            {
                this.Items = new List<CatalogCompareResultColumnDataModel>();
                // The counter is 1-based, so three details get paths "putong[1]", "putong[2]" and
                // "putong[3]", in Details order.
                int i = 1;
                foreach (CatalogCompareResult result in Details)
                {
                    CatalogCompareResultColumnDataModel item = new CatalogCompareResultColumnDataModel();
                    item.Value = result.Value1;
                    item.Message = result.Message;
                    item.IsValid = result.IsValid;

                    item.MemberPath = "putong" + "[" + i + "]";                    
                    this.Items.Add(item);
                    i++;
                }               
            }
        }
    }
}
