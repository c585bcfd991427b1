/*
 * Describes one node of a catalog tree, linked to its parent through ParentID and holding its
 * children in ChildCatalogs. Unlike the other models it is neither Serializable nor a BaseModel.
 */
namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class RationCatalog
    {
        private List<RationCatalog> childCatalogs;
        private Nullable<int> id;
        private Nullable<int> idx;
        private string catalogName;
        private Nullable<int> parentID;
        private string descr;
        private string condition;

        /// <summary>
        /// Starts ChildCatalogs as an empty list, so children can be added without a null check
        /// unless a caller assigns null.
        /// </summary>
        public RationCatalog()
        {
            this.childCatalogs = new List<RationCatalog>();
        }

        /// <summary>
        /// Excluded from XML, so serialized catalogs keep only the ParentID link and not the nested
        /// children.
        /// </summary>
        [XmlIgnore]
        public List<RationCatalog> ChildCatalogs { get { return this.childCatalogs; } set { this.childCatalogs = value; } }

        public Nullable<int> ID { get { return this.id; } set { this.id = value; } }

        public Nullable<int> Idx { get { return this.idx; } set { this.idx = value; } }

        public string name { get { return this.catalogName; } set { this.catalogName = value; } }

        public Nullable<int> ParentID { get { return this.parentID; } set { this.parentID = value; } }

        public string Descr { get { return this.descr; } set { this.descr = value; } }

        public string Condition { get { return this.condition; } set { this.condition = value; } }
    }
}
