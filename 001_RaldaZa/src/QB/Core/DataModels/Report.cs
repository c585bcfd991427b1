using System;
using System.Collections.Generic;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// Marked serializable, so the Document and Bidder types it references must be serializable
    /// too, or serializing throws.
    /// </summary>
    [Serializable]
    public class ReportItem
    {
        private Document _zbDocument;
        private Bidder _bidder;
        private string _evaluationName;
        /// <summary>
        /// Defaults to false, so a new item reads as failed until something sets it to true.
        /// </summary>
        private bool _isValid;
        private string _reason;
        private string _according;
        private string _remark;
        /// <summary>
        /// 招标文件
        /// </summary>
        public Document ZBDocument
        {
        	get
        	{
        		return _zbDocument;
        	}
        	set
        	{
        		_zbDocument = value;
        	}
        }
        /// <summary>
        /// 投标文件
        /// </summary>
        public Bidder Bidder
        {
        	get
        	{
        		return _bidder;
        	}
        	set
        	{
        		_bidder = value;
        	}
        }
        /// <summary>
        /// 评标办法名称
        /// </summary>
        public string EvaluationName
        {
        	get
        	{
        		return _evaluationName;
        	}
        	set
        	{
        		_evaluationName = value;
        	}
        }
        /// <summary>
        /// 是否通过
        /// </summary>
        public bool IsValid
        {
        	get
        	{
        		return _isValid;
        	}
        	set
        	{
        		_isValid = value;
        	}
        }
        /// <summary>
        /// 原因
        /// </summary>
        public string Reason
        {
        	get
        	{
        		return _reason;
        	}
        	set
        	{
        		_reason = value;
        	}
        }
        /// <summary>
        /// 依据
        /// </summary>
        public string According
        {
        	get
        	{
        		return _according;
        	}
        	set
        	{
        		_according = value;
        	}
        }
        /// <summary>
        /// 定性因素
        /// </summary>
        public string Remark
        {
        	get
        	{
        		return _remark;
        	}
        	set
        	{
        		_remark = value;
        	}
        }
        /// <summary>
        /// A table report's row: its columns' texts (1 to 10), row type (3: a table row) and column
        /// width.
        /// </summary>
        public string Column1 { get; set; }
        public string Column2 { get; set; }
        public string Column3 { get; set; }
        public string Column4 { get; set; }
        public string Column5 { get; set; }
        public string Column6 { get; set; }
        public string Column7 { get; set; }
        public string Column8 { get; set; }
        public string Column9 { get; set; }
        public string Column10 { get; set; }
        public int RowType { get; set; }
        public decimal WriteColWidth { get; set; }

        public ReportItem()
        {
        }

        /// <summary>
        /// A line of the project's report.
        /// </summary>
        public ReportItem(QB.Main.Modules.Domain.Project project)
        {
            Project = project;
        }

        public QB.Main.Modules.Domain.Project Project { get; private set; }
        /// <summary>标价 of the bidder on the line.</summary>
        public decimal BidderPrice { get; set; }
        public long BuildNumber { get; set; }
        public int BidderOrderNumer { get; set; }
        public string ItemName { get; set; }
        public string ItemInfo { get; set; }
        /// <summary>
        /// 报表名称 (the evaluation item's name), how its report is written for Word and for Excel,
        /// its bidder's name, check type, context, page count and the handlers run before and after
        /// it is written.
        /// </summary>
        public string ReportName { get; set; }
        public QB.Core.Controllers.Reporting.ReportMethod ReportMethod { get; set; }
        public QB.Core.Controllers.Reporting.ReportMethod ExcelReportMethod { get; set; }
        public string BidderName { get; set; }
        public byte CheckType { get; set; }
        public QB.Main.Modules.Domain.EvaluationContext EvaluationContext { get; set; }
        public int Page { get; set; }
        public Action BeforeHandler { get; set; }
        public Action AfterHandler { get; set; }
        public DocumentType DocumentType { get; set; }

        /// <summary>
        /// The document the line is about: the bidder's file, else the tender's.
        /// </summary>
        public Document Document
        {
            get { return _bidder != null && _bidder.Document != null ? _bidder.Document : _zbDocument; }
        }
    }
    [Serializable]
    public class Report
    {
        /// <summary>
        /// Holds any object, but serialization succeeds only if its runtime type is serializable.
        /// </summary>
        private object _data;
        /// <summary>
        /// Null until assigned, because the constructor creates no list.
        /// </summary>
        private List<ReportItem> _items;
        public object Data
        {
        	get
        	{
        		return _data;
        	}
        	set
        	{
        		_data = value;
        	}
        }
        public List<ReportItem> Items
        {
        	get
        	{
        		return _items;
        	}
        	set
        	{
        		_items = value;
        	}
        }
        public Report()
        {
        }
    }
}
