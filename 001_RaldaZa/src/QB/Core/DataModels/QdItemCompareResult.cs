using ObjectsComparer;
using QB.Model;
using System;
using System.Runtime.InteropServices;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 清单项比较结果
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class QdItemCompareResult : CompareResult<XmItem>
    {
        /// <summary>
        /// These pass through fields of Value. With no Value, text columns show an empty string and
        /// numeric columns show 0.
        /// </summary>
        public string BH { get { return Value == null ? string.Empty : Value.BH; } }

        public string MC { get { return Value == null ? string.Empty : Value.MC; } }

        public string DW { get { return Value == null ? string.Empty : Value.DW; } }

        public decimal SL { get { return Value == null ? default(decimal) : Value.SL; } }

        public decimal DJ { get { return Value == null ? default(decimal) : Value.DJ; } }

        public decimal HJ { get { return Value == null ? default(decimal) : Value.HJ; } }

        public string GG { get { return Value == null ? string.Empty : Value.GG; } }

        /// <summary>
        /// 项目所属分部位置
        /// </summary>
        public string Position { get; set; }

        /// <summary>The finding's kind.</summary>
        public ResultType 所属类型 { get; set; }

        /// <summary>The finding's text.</summary>
        public string Text { get; set; }

        /// <summary>Links of the finding's row to the report (row, unit report, evaluation report).</summary>
        public ButtonModel Buttom { get; set; }
        public ButtonModel DWRFBUTTON { get; set; }
        public ButtonModel DWBGBUTTON { get; set; }

        /// <summary>The bidders the finding concerns.</summary>
        public System.Collections.Generic.List<Bidder> Bidders { get; set; } = new System.Collections.Generic.List<Bidder>();

        /// <summary>
        /// 结果类型名称-标注
        /// </summary>
        public string ResultTypeName { get; set; }

        /// <summary>
        /// 投标商务标结果
        /// </summary>
        public BidderResult BidderResult { get; set; }

        /// <summary>
        /// 显示的值：替换后的值或者原值
        /// </summary>
        public XmItem DisplayValue
        {
            // BidderResult must be set. A replace record for Value takes precedence over Value
            // itself.
            get
            {
                BidderXmItemReplaceRecord record = BidderResult.GetReplaceRecord(this.Value);
                if (record != null)
                    return record.Replace;
                else
                    return Value;
            }
        }



        /// <summary>
        /// 定位的清单项
        /// </summary>
        public Catalog TargetCatalog { get; set; }

        /// <summary>
        /// 商务标文件
        /// </summary>
        public Document ZBDocument { get; set; }


        /// <summary>
        /// 结果类型
        /// </summary>
        public QdItemCompareResultTypes ResultType { get; set; }

        /// <summary>
        /// 定位的URl
        /// </summary>
        public string locateUrl { get; set; }

        /// <summary>
        /// 是否可以定位
        /// </summary>
        public bool CanLocate { get { return LocationInfo != null; } }

        /// <summary>
        /// 定位
        /// </summary>
        public XmItemLocationInfo LocationInfo
        {
            // This locates DisplayValue, so the replacement item is used when one exists. It needs
            // BidderResult to be set. CanLocate runs this getter on every read.
            get
            {
                return BidderResult.GetLocationInfo(this.DisplayValue, this.ZBDocument);
            }
        }
    
        /// <summary>
        /// 目录名称: the name of the catalog the item is compared in.
        /// </summary>
        public string DirName
        {
            get { return TargetCatalog == null ? string.Empty : TargetCatalog.MC; }
        }

        /// <summary>
        /// 清单审查: the row's name, feature text, unit and path (section path and code); Type 同值不同名
        /// when a bidder names the item otherwise; GCVal the name most bidders give; one entry per bidder.
        /// </summary>
        public string Identity { get; set; }
        public string Desc { get; set; }
        public string Unit { get; set; }
        public string Path { get; set; }
        public string Type { get; set; }
        public string GCVal { get; set; }
        public System.Collections.Generic.List<QdBidderCompareResult> BidderCompareResult { get; } = new System.Collections.Generic.List<QdBidderCompareResult>();

        public QdBidderCompareResult AddBidder(string key)
        {
            var bidder = new QdBidderCompareResult { Key = key };
            BidderCompareResult.Add(bidder);
            return bidder;
        }
    }
}
