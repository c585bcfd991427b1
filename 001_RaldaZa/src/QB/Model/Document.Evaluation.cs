using System;
using System.Collections.Generic;
using System.Linq;

namespace QB.Model
{
    /// <summary>
    /// Where a document stands in a tender: its name, kind, place among the tender's documents and
    /// whether it is a single unit project.
    /// </summary>
    [Serializable]
    public class EngineeringPosition : EntityBase
    {
        public string Name { get; set; }
        public ElementType Type { get; set; }
        public int Position { get; set; }
        public bool IsSingle { get; set; }
    }

    /// <summary>
    /// A document as a bid comparison reads it: the tender document it answers, its place, its
    /// sections and the document it lies under.
    /// </summary>
    public partial class Document
    {
        private Document _zbDocument;
        private EngineeringPosition _engineeringPosition;

        /// <summary>The tender document this one answers: its bidding's, else the document itself.</summary>
        public Document ZbDocument
        {
            get { return _zbDocument ?? (Bidding != null && Bidding.ZBDocument != null ? Bidding.ZBDocument : this); }
            set { _zbDocument = value; }
        }

        /// <summary>Named after the document (DocumentName), a 非竞争性费用 document, a single unit project when it has one.</summary>
        public EngineeringPosition EngineeringPosition
        {
            get
            {
                return _engineeringPosition ?? (_engineeringPosition = new EngineeringPosition
                {
                    Name = DocumentName,
                    Type = ElementType.NonCompeteFee,
                    IsSingle = Catalogs.Count == 1,
                });
            }
            set { _engineeringPosition = value; }
        }

        /// <summary>The document's unit projects (its root catalog's catalogs).</summary>
        public List<Catalog> Catalogs
        {
            get { return RootCatalog == null || RootCatalog.Catalogs == null ? new List<Catalog>() : RootCatalog.Catalogs; }
        }

        public ElementType ElementType
        {
            get { return EngineeringPosition.Type; }
        }

        /// <summary>The document's name (DocumentName).</summary>
        public string Name
        {
            get { return DocumentName; }
        }

        public long ID
        {
            get { return Id; }
        }

        public long ObjectID
        {
            get { return Id; }
        }

        /// <summary>The document this one lies under (a project's section), null at the top.</summary>
        public Document ParentDocument { get; set; }

        /// <summary>投标日期: the file's time as stamped by the comparison.</summary>
        public DateTime TbRq { get; set; }

        /// <summary>The other fee items of its unit projects.</summary>
        public List<QtfzcItem> QtfzcItems
        {
            get { return Catalogs.Where(c => c.QtfItems != null).SelectMany(c => c.QtfItems.Select(q => new QtfzcItem { BH = q.BH, MC = q.MC, JE = q.JE, ParentId = q.ParentId, ParentCatalog = c })).ToList(); }
        }

        public string GetPath()
        {
            return Path;
        }

        /// <summary>The unit projects of a document at every level (its catalogs and their sub-catalogs).</summary>
        public static Func<Document, IEnumerable<Catalog>> GetAllLevelUnitsXfcs()
        {
            return document => document == null ? new Catalog[0] : document.Catalogs.SelectMany(c => new[] { c }.Concat(c.AllSubCatalogs));
        }

        /// <summary>The unit projects of a bid section's reference document (reference) at every level.</summary>
        public static Func<Document, IEnumerable<Catalog>> GetAllRefsUnitsXfcs(Document section, Document reference)
        {
            return document => GetAllLevelUnitsXfcs()(reference ?? document);
        }
    }
}
