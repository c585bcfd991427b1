using System;
using System.Collections.Generic;
using System.Linq;
using QB.Core.DataModels;
using QB.Model;

namespace QB.Core.Evaluations
{
    /// <summary>
    /// 非竞争性费用's data: the tender and its bids as the comparison reads them (the project Xm,
    /// its tender documents, the bidders), the bids' file times (Tb) and the fee kind compared.
    /// </summary>
    public partial class NonCompeteFeeEvaluation
    {
        private NonCompeteFeeProject _xm;

        public NonCompeteFeeEvaluation() : base("非竞争性费用")
        {
            this.qbOptions = new QbReportOptions();
            this.Resultdic = new Dictionary<Bidder, int>();
        }

        public override void Initialize(DocumentRoot root)
        {
            base.Initialize(root);
            _xm = new NonCompeteFeeProject(root);
            Resultdic.Clear();
            for (int i = 0; i < root.Bidders.Count; i++)
                Resultdic[root.Bidders[i]] = i;
        }

        /// <summary>The tender and its bids.</summary>
        protected NonCompeteFeeProject Xm
        {
            get { return _xm ?? (_xm = new NonCompeteFeeProject(Root)); }
        }

        /// <summary>The bids' files and their times.</summary>
        protected NonCompeteFeeProject Tb
        {
            get { return Xm; }
        }

        /// <summary>A bid section's reference documents: none, this model has no bid sections.</summary>
        protected Section References
        {
            get { return null; }
        }

        /// <summary>The kind of the documents compared.</summary>
        protected ElementType PathName
        {
            get { return ElementType.NonCompeteFee; }
        }

        /// <summary>The organisation the report is for: the tender and its bids.</summary>
        protected DocumentRoot Org
        {
            get { return Root; }
        }

        /// <summary>Each bidder's result as a comparison makes it.</summary>
        protected List<BidderResult> BidderResults { get; } = new List<BidderResult>();

        private void bidderResultCallback(BidderResult result)
        {
            if (result != null && !BidderResults.Contains(result))
                BidderResults.Add(result);
        }
    }

    /// <summary>
    /// The tender (its first tender document) and its bidders as one project: the tender's
    /// documents (Biddings), the tenderer (Tenderer: the tender side, in the group of bidders not
    /// withdrawn) and the bidders, each given its place, group and its bid as a project.
    /// </summary>
    public class NonCompeteFeeProject : Document, ICatalogFinder
    {
        private readonly DocumentRoot _root;

        public NonCompeteFeeProject(DocumentRoot root)
        {
            _root = root;
            Tender = root == null ? null : root.TBDocuments.FirstOrDefault();
            if (Tender != null)
            {
                Id = Tender.Id;
                FullFileName = Tender.FullFileName;
                SetRootCatalog(Tender.RootCatalog);
            }
            var group = new BidderGroup { AllLiableDepartmentName = Tender == null ? null : Tender.TBR };
            Tenderer = new Bidder { Name = Tender == null ? null : Tender.TBRMC, Document = Tender, NoCancelBidder = group, Xm = this };
            group.Bidders.Add(Tenderer);
            for (int i = 0; i < Bidders.Count; i++)
            {
                Bidder bidder = Bidders[i];
                bidder.TenderIndex = i;
                bidder.NoCancelBidder = group;
                if (bidder.Document != null)
                    bidder.Document.ZbDocument = Tender;
                bidder.Xm = new NonCompeteFeeProject(bidder);
                if (bidder.Available)
                    group.Bidders.Add(bidder);
            }
        }

        /// <summary>A bidder's bid as a project.</summary>
        private NonCompeteFeeProject(Bidder bidder)
        {
            Tender = bidder.Document;
            Tenderer = bidder;
            if (Tender != null)
            {
                Id = Tender.Id;
                FullFileName = Tender.FullFileName;
                SetRootCatalog(Tender.RootCatalog);
            }
        }

        /// <summary>The tender document (for a bid's project, the bid).</summary>
        public Document Tender { get; }

        /// <summary>The tender side, in the group of the bidders not withdrawn.</summary>
        public Bidder Tenderer { get; }

        /// <summary>The bid section's id: the project's, as it has no sections.</summary>
        public long SectionsId
        {
            get { return Id; }
        }

        /// <summary>The project's level (建设项目).</summary>
        public string Level
        {
            get { return Bills.建设项目.ToDescriptionOrString(); }
        }

        public bool UseWrz { get; set; }
        public bool NotOpenTenderers { get; set; }
        public bool HasAcceptance { get; set; }

        /// <summary>Bid sections: none in this model.</summary>
        public List<Section> Sections { get; } = new List<Section>();

        /// <summary>The tender's documents and its biddings' files.</summary>
        public List<Document> Contents
        {
            get { return Biddings.Concat(Biddings.Where(d => d.Bidding != null).SelectMany(d => d.Bidding.Documents)).Distinct().ToList(); }
        }

        public Catalog FindCatalog(QTFccsfModel model, string[] names, bool create)
        {
            return CatalogFinder.Find(this, model, names);
        }

        /// <summary>The bidders.</summary>
        public List<Bidder> Bidders
        {
            get { return _root == null ? new List<Bidder>() : _root.Bidders.ToList(); }
        }

        /// <summary>The tender documents.</summary>
        public List<Document> Biddings
        {
            get { return _root == null ? new List<Document>() : _root.TBDocuments.ToList(); }
        }

        /// <summary>The tender documents (whose file times the comparison stamps).</summary>
        public List<Document> Documents
        {
            get { return Biddings; }
        }

        /// <summary>Each tender document's file time (now when its file is gone).</summary>
        public Dictionary<long, DateTime> DocumentFileTime
        {
            get
            {
                return Documents.GroupBy(d => d.Id).ToDictionary(g => g.Key, g =>
                    System.IO.File.Exists(g.First().FullFileName) ? System.IO.File.GetLastWriteTime(g.First().FullFileName) : DateTime.Now);
            }
        }
    }

    /// <summary>A bid section (标段): its own tender, bidders and documents.</summary>
    public class Section : Document
    {
        public List<Section> Sections { get; } = new List<Section>();
        public List<Document> Documents { get; } = new List<Document>();
        public List<Document> Contents { get; } = new List<Document>();
        public List<Bidder> Bidders { get; } = new List<Bidder>();
        public Bidder Tenderer { get; set; }
        /// <summary>The section's opening document (开标文件).</summary>
        public Document Kzjdoc { get; set; }

        public Document GetParentDocument()
        {
            return ParentDocument;
        }
    }

    /// <summary>The tender's invitation (招标公告) document.</summary>
    public class Invitation : Document
    {
    }
}
