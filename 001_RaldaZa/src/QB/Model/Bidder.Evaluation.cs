using System.Collections.Generic;
using System.Linq;
using QB.Core.DataModels;
using QB.Core.Evaluations;

namespace QB.Model
{
    /// <summary>A bidding company (not the tenderer's own side).</summary>
    public interface IBidder
    {
        string Name { get; }
    }

    /// <summary>The bidders of a tender not withdrawn (or of one bid section: SegmentBidding).</summary>
    public class BidderGroup
    {
        public List<Bidder> Bidders { get; } = new List<Bidder>();

        /// <summary>The tender's department (招标人), as report names carry it.</summary>
        public string AllLiableDepartmentName { get; set; }
    }

    /// <summary>The bidders of one bid section.</summary>
    public class SegmentBidding : BidderGroup
    {
    }

    /// <summary>
    /// A bidder as a bid comparison reads it: its documents, its place among the bidders, the
    /// group it bids in and its bid as a project.
    /// </summary>
    public partial class Bidder : IBidder, ICatalogFinder
    {
        /// <summary>Its bid's catalog of the names given (model gets it).</summary>
        public Catalog FindCatalog(QTFccsfModel model, string[] names, bool create)
        {
            return CatalogFinder.Find(Document, model, names);
        }

        /// <summary>Its bid and its biddings' files.</summary>
        public List<Document> Documents
        {
            get
            {
                var documents = new List<Document>();
                if (Document != null)
                    documents.Add(Document);
                foreach (Bidding bidding in Biddings)
                    documents.AddRange(bidding.Documents.Where(d => !documents.Contains(d)));
                return documents;
            }
        }

        /// <summary>Withdrawn: no longer in the reports.</summary>
        public bool Leave
        {
            get { return !Available; }
        }

        /// <summary>Its place among the bidders (from 0).</summary>
        public int TenderIndex { get; set; }

        /// <summary>Accepted the tender's terms (默认接受).</summary>
        public bool Acceptance { get; set; }

        /// <summary>The bid sections it bids in: none in this model.</summary>
        public List<Section> Sections { get; } = new List<Section>();

        /// <summary>Its bid as a project.</summary>
        public NonCompeteFeeProject Xm { get; set; }

        /// <summary>The group of bidders it bids in.</summary>
        public BidderGroup NoCancelBidder { get; set; }

        /// <summary>The bidders of its group.</summary>
        public List<Bidder> Bidders
        {
            get { return NoCancelBidder == null ? new List<Bidder>() : NoCancelBidder.Bidders; }
        }

        /// <summary>Its other fees' adjustments, per list.</summary>
        public List<List<AdjustQtfApproachModel>> TbList_QTF { get; set; }
    }
}
