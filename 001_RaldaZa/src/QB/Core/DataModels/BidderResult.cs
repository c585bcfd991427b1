using System;
using System.Collections.Generic;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// Comparison results for one bidder. The result list is created in the constructor and is
    /// never null. The catalog list and the document-to-catalog map stay null until assigned.
    /// </summary>
    [Serializable]
    public class BidderResult
    {
        List<CompareResult> _results;
        Bidder _bidder;
        readonly EvaluationResult _evaluationResult;
        int _errors;
        bool _isValid;
        Document _firstMatchDoc;
        List<Catalog> _catalogs;
        Dictionary<string, Catalog> _docFirstCatalogDic;

        public BidderResult( Bidder bidder, EvaluationResult evaluationResult )
        {
            _evaluationResult = evaluationResult;
            _bidder = bidder;
            _results = new List<CompareResult>();
        }

        /// <summary>A result not yet of an evaluation (its bidder set later).</summary>
        public BidderResult() : this(null, null)
        {
        }

        public Bidder Bidder
        {
            get { return _bidder; }
            set { _bidder = value; }
        }

        /// <summary>The place (row id) the result was found at, and every place of it.</summary>
        public long Position { get; set; }
        public List<long> Positions { get; set; } = new List<long>();

        public EvaluationResult EvaluationResult
        {
            get { return _evaluationResult; }
        }

        /// <summary>
        /// Returns the live list, so changes made through it also change this bidder's results.
        /// </summary>
        public List<CompareResult> Results
        {
            get { return _results; }
        }

        public int Errors
        {
            get { return _errors; }
            set { _errors = value; }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        public Document FirstMatchDoc
        {
            get { return _firstMatchDoc; }
            set { _firstMatchDoc = value; }
        }

        public List<Catalog> allCatalogs
        {
            get
            {
                return _catalogs;
            }
            set
            {
                _catalogs = value;
            }
        }

        public Dictionary<string, Catalog> docFirstCatalogDic
        {
            get { return _docFirstCatalogDic; }
            set { _docFirstCatalogDic = value; }
        }

        /// <summary>
        /// Adding results does not update Errors or IsValid; those are set separately.
        /// </summary>
        public void AddResult( CompareResult result )
        {
            _results.Add( result );
        }

        public void AddResult( IEnumerable<CompareResult> results )
        {
            _results.AddRange( results );
        }


        /// <summary>
        /// Empties only the result list. Errors, IsValid, FirstMatchDoc and both catalog members
        /// keep their values.
        /// </summary>
        public void Clear()
        {
            _results.Clear();
        }

        private readonly List<BidderXmItemReplaceRecord> _replaceRecords = new List<BidderXmItemReplaceRecord>();

        /// <summary>
        /// The bill items of this bidder's file that were replaced, each with its replacement.
        /// </summary>
        public List<BidderXmItemReplaceRecord> ReplaceRecords
        {
            get { return _replaceRecords; }
        }

        /// <summary>
        /// The record that replaced the item, or null when it was not replaced.
        /// </summary>
        public BidderXmItemReplaceRecord GetReplaceRecord(XmItem item)
        {
            return _replaceRecords.Find(r => ReferenceEquals(r.Original, item));
        }

        /// <summary>
        /// Where the item stands in the bidder's file: its section path and code.
        /// </summary>
        public XmItemLocationInfo GetLocationInfo(XmItem item, Document document)
        {
            if (item == null)
            {
                return null;
            }
            return new XmItemLocationInfo { ZbXmItem = item, Position = item.CatalogPath, Path = item.BH, Page = document == null ? null : document.FileName };
        }
    
        /// <summary>
        /// The bidder's bid passed the opening check (Bidder.BiddingCheck when made by the evaluation).
        /// </summary>
        public bool BiddingCheck { get; set; }

        /// <summary>
        /// The bid's total after its sheets were read.
        /// </summary>
        public decimal TotalPrice { get; set; }

        /// <summary>
        /// The bidder's value in the result's cell, as read.
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// The bidder's id (its build number in reports).
        /// </summary>
        public long Id
        {
            get { return _bidder == null ? 0 : _bidder.Id; }
        }

        /// <summary>
        /// The bidder's place in the evaluated list, from 1.
        /// </summary>
        public int OrderNumber { get; set; }

        /// <summary>
        /// The row the result belongs to.
        /// </summary>
        public object Owner { get; set; }

        /// <summary>
        /// The cell of the bidder's file the result stands in.
        /// </summary>
        public ResultCell Cell { get; set; }
    }
}
