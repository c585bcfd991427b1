using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using QB.Fx;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// Totals for one bid in the tender check: read and corrected amounts, the allowed deviation,
    /// and fee totals for sub-item, measure and other costs. BjUtyList holds entries of the same
    /// type, so results can nest as a tree.
    /// </summary>
    [Serializable]
    public class BjUniformity
    {
        readonly LocationInfo _locationInfo;
        private BidderResult _bidderResult;
        private Document _ZBDocument;
        private string _MC;
        private string _result;
        private string _path;
        private BjutyGridcell _ProjectZJ;
        private decimal _CorrectJE;
        private decimal _DeviationValue;
        private List<BjUniformity> _bjUtyList;
        private decimal _ReadHJ;
        private decimal _ReadGCHJ;
        private BjutyGridcell _ReadDeviationHJ;//偏差后合计
        private decimal _ReadDeviationGCHJ;//偏差后工程合计
        private decimal _FyFbfxgcf;
        private decimal _ReadFyFbfxgcf;
        private decimal _FyCsxmf;
        private decimal _ReadFyCsxmf;
        private decimal _FyQtxmf;
        private decimal _ReadFyQtxmf;
        /// <summary>
        /// For each item this is the list quantity times the item's composite unit price, summed.
        /// For example, 10 at 25.50 and 4 at 100.00 give 655.00.
        /// </summary>
        private decimal _QdMultiplyHJ;//每个清单子目有清单工程量乘以子目综合单价的合计
        private decimal _QdMultiplyDeviationHJ;//每个清单子目有清单工程量乘以子目综合单价偏差后的合计
        private string _locateUrl;
        private List<BidderResult> _Results;
        private bool _isJDHJNormal = false;
        private bool _isFYZCNormal=false;

        public BidderResult BidderResult { get; set; }
        public Document ZBDocument { get; set; }
        public string MC { get; set; }
        public string Result { get; set; }
        public string Path { get; set; }

        /// <summary>
        /// ProjectZJ and ReadDeviationHJ are grid cells rather than plain decimals, so each amount
        /// carries its own Deviation and ChangeColor flags.
        /// </summary>
        public BjutyGridcell ProjectZJ { get; set; }

        /// <summary>
        /// 修正价格
        /// </summary>
        public decimal CorrectJE { get; set; }
        /// <summary>
        /// 合理偏差值
        /// </summary>
        public decimal DeviationValue { get; set; }


        public List<BjUniformity> BjUtyList { get; set; }
        /// <summary>
        /// 评标报价合计 --工程合计
        /// </summary>
        public decimal ReadHJ { get; set; }
        /// <summary>
        /// 工程合计
        /// </summary>
        public decimal ReadGCHJ { get; set; }
        /// <summary>
        /// 评标报价偏差后合计
        /// </summary>
        public BjutyGridcell ReadDeviationHJ { get; set; }

        /// <summary>
        /// 评标报价偏差后工程合计
        /// </summary>
        public decimal ReadDeviationGCHJ { get; set; }
        /// <summary>
        /// 评标报价偏差后费用分布法工程合计
        /// </summary>
        public decimal FyFbfxgcf { get; set; }
        /// <summary>
        /// 评标报价偏差后费用分布法工程合计
        /// </summary>
        public decimal ReadFyFbfxgcf { get; set; }
        /// <summary>
        /// 评标报价偏差后费用措施项目费
        /// </summary>
        public decimal FyCsxmf { get; set; }
        /// <summary>
        /// 评标报价偏差后费用措施项目费
        /// </summary>
        public decimal ReadFyCsxmf { get; set; }
        /// <summary>
        /// 评标报价偏差后费用其他项目费
        /// </summary>
        public decimal FyQtxmf { get; set; }
        /// <summary>
        /// 评标报价偏差后费用其他项目费
        /// </summary>
        public decimal ReadFyQtxmf { get; set; }
        /// <summary>
        /// 每个清单子目有清单工程量乘以子目综合单价的合计
        /// </summary>
        public decimal QdMultiplyHJ { get; set; }
        /// <summary>
        /// 每个清单子目有清单工程量乘以子目综合单价偏差后的合计
        /// </summary>
        public decimal QdMultiplyDeviationHJ { get; set; }

        public string locateUrl
        {
            get { return _locateUrl; }
            set { _locateUrl = value; }
        }

        public List<BidderResult> Results
        {
            get { return _Results; }
            set { _Results = value; }
        }

        public LocationInfo LocationInfo
            => _locationInfo;

        public string ResultTypeName
        {
            get;
            set;
        }


        /// <summary>
        /// Both normal flags start false, so an entry reads as abnormal until some check sets them
        /// to true.
        /// </summary>
        public bool IsJDHJNormal
        {
            get => _isJDHJNormal;
            set => _isJDHJNormal = value;
        }
        /// <summary>
        /// 费用措施是否在要求
        /// </summary>
        public bool IsFYZCNormal
        {
            set => _isFYZCNormal = value;
            get => _isFYZCNormal;
        }

        /// <summary>
        /// The compared columns of the entry, in order; the last is its 不均匀系数 row.
        /// </summary>
        public List<ValueColumnDataModel> Items { get; set; } = new List<ValueColumnDataModel>();

        /// <summary>
        /// Why the comparison of the entry failed; an entry with messages is not shown.
        /// </summary>
        public List<string> ErrorMessage { get; } = new List<string>();

        /// <summary>
        /// The view data entry the row was compared from.
        /// </summary>
        public object Owner { get; set; }

        /// <summary>
        /// What the row's locate command is given (the datum's first result).
        /// </summary>
        public object CommandParameter { get; set; }

        /// <summary>
        /// The report line of the entry: its tender document, bidder, name and result.
        /// </summary>
        public ReportItem CreateReportItem(QB.Main.Modules.Domain.Project project)
        {
            return new ReportItem
            {
                ZBDocument = ZBDocument,
                Bidder = BidderResult == null ? null : BidderResult.Bidder,
                EvaluationName = MC,
                IsValid = BidderResult != null && BidderResult.IsValid,
                Reason = Result,
                Remark = project == null ? null : project.Name,
            };
        }
    }

    /// <summary>
    /// A decimal amount for the result grid with two flags. Deviation starts false. Setting value
    /// never touches either flag, so they must be set separately.
    /// </summary>
    [Serializable]
    public class BjutyGridcell : EntityBase
    {
        private decimal _value;
        private bool _deviation = false;
        private bool _changeColor;

        public decimal value
        {
            set
            {
                _value = value;
            }
            get { return _value; }
        }

        public bool Deviation
        {
            set { _deviation = value; }
            get { return _deviation; }
        }

        public bool ChangeColor
        {
            set { _changeColor = value; }
            get { return _changeColor; }
        }

    }



}
