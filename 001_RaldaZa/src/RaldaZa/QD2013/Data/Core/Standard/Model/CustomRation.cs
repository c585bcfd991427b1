/*
 * Defines serializable data models for custom rations, their content rows and the material rows
 * under those, plus a small project type record. Each model keeps its data in private fields
 * behind plain properties and adds XmlIgnore alias properties that read and write the same fields
 * under other names, so XML serialization writes each value once while other code uses its own
 * names. A CustomRation holds a CustomRationContentList, and each CustomRationContent may hold a
 * CustomRationContentZcList. Some XmlIgnore properties have no backing field and keep their values
 * only in memory.
 */
namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class CustomRation: BaseModel
    {
        /// <summary>
        /// Backs ID and, through it, the Id and CustomRationId aliases, so setting any one of the
        /// three changes all of them.
        /// </summary>
        private int id;
        private int? idx;
        private string bh;
        private string mc;
        private string dw;
        /// <summary>
        /// The money fields are nullable, so an unset value stays distinct from zero.
        /// </summary>
        private decimal? rgf;
        private decimal? clf;
        private decimal? jxf;
        private decimal? dj;
        private decimal? zhj;
        private string pym;
        private int? rcid;
        private int? workid;
        private string descr;
        /// <summary>
        /// Exposed as dwxs, and baseUnit as jbdw. XML serialization names elements after the
        /// property, not the field.
        /// </summary>
        private int? unitFactor;
        private string baseUnit;
        private string bz;
        private string lb;
        private CustomRationContentList customRationContentList;
        private string gznr;

        /// <summary>
        /// Not nullable, so a new instance reads 0 until it is assigned.
        /// </summary>
        public int ID {
            get{ return id; }
            set{ id = value; }
        }
        public int? Idx {
            get{ return idx; }
            set{ idx = value; }
        }
        public string BH {
            get{ return bh; }
            set{ bh = value; }
        }
        public string MC {
            get{ return mc; }
            set{ mc = value; }
        }
        public string DW {
            get{ return dw; }
            set{ dw = value; }
        }
        public decimal? RGF {
            get{ return rgf; }
            set{ rgf = value; }
        }
        public decimal? CLF {
            get{ return clf; }
            set{ clf = value; }
        }
        public decimal? JXF {
            get{ return jxf; }
            set{ jxf = value; }
        }
        public decimal? DJ {
            get{ return dj; }
            set{ dj = value; }
        }
        public decimal? ZHJ {
            get{ return zhj; }
            set{ zhj = value; }
        }
        public string PYM {
            get{ return pym; }
            set{ pym = value; }
        }
        public int? RCID {
            get{ return rcid; }
            set{ rcid = value; }
        }
        public int? Workid {
            get{ return workid; }
            set{ workid = value; }
        }
        public string Descr {
            get{ return descr; }
            set{ descr = value; }
        }
        /// <summary>
        /// These lower-case property names are the serialized names, so renaming them changes the
        /// XML that is written and read.
        /// </summary>
        public int? dwxs {
            get{ return unitFactor; }
            set{ unitFactor = value; }
        }
        public string jbdw {
            get{ return baseUnit; }
            set{ baseUnit = value; }
        }
        public string BZ {
            get{ return bz; }
            set{ bz = value; }
        }
        public string LB {
            get{ return lb; }
            set{ lb = value; }
        }
        /// <summary>
        /// Starts null, and nothing in this class creates it, so callers must check for null or
        /// assign a list before adding rows.
        /// </summary>
        public CustomRationContentList CustomRationContentList {
            get{ return customRationContentList; }
            set{ customRationContentList = value; }
        }
        public string GZNR {
            get{ return gznr; }
            set{ gznr = value; }
        }

        // The names the user supplementary ration maintenance uses: the key, the catalog (RCID), code and name.
        [System.Xml.Serialization.XmlIgnore]
        public override int Id { get { return ID; } set { ID = value; } }
        /// <summary>
        /// A second alias of ID next to Id. Writing through either one replaces the shared key.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int CustomRationId { get { return ID; } set { ID = value; } }
        /// <summary>
        /// A null RCID reads as 0. Writing 0 back stores 0, not null, so one read-then-write round
        /// trip turns a missing catalog into 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int CatalogId { get { return RCID ?? 0; } set { RCID = value; } }
        /// <summary>
        /// GclBh and GclName pass straight through to BH and MC with no conversion.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string GclBh { get { return BH; } set { BH = value; } }
        [System.Xml.Serialization.XmlIgnore]
        public string GclName { get { return MC; } set { MC = value; } }
        /// <summary>The ration's place among its siblings (its Idx, six digits, so the text sorts as the number).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DecideNodeId { get { return (Idx ?? 0).ToString("D6"); } set { int i; Idx = int.TryParse(value, out i) ? i : (int?)null; } }
        // Not saved: a new ration's code key and the sibling structure it was inserted in.
        [System.Xml.Serialization.XmlIgnore]
        public string RationBhId { get; set; }
        /// <summary>
        /// Neither this property nor the two below are read by any member shown here. They hold
        /// caller state that serialization does not keep.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ParentDecideNodeId { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public int DecideNodeType { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ContainNode { get; set; }
    }

    /// <summary>
    /// An empty subclass of List that gives the row collection a named type. It allows duplicates
    /// and null entries like any List.
    /// </summary>
    [Serializable]
    public class CustomRationContentList: List<CustomRationContent>
    {
    }

    /// <summary>
    /// RatID, ID, MatBH and ClMc, which the aliases below wrap, come from RationContent.
    /// </summary>
    [Serializable]
    public class CustomRationContent: RationContent
    {
        private decimal? clhj;
        private string pp;
        private CustomRationContentZcList customRationContentZcList;

        public decimal? CLHJ {
            get{ return clhj; }
            set{ clhj = value; }
        }
        public string PP {
            get{ return pp; }
            set{ pp = value; }
        }
        public CustomRationContentZcList CustomRationContentZcList {
            get{ return customRationContentZcList; }
            set{ customRationContentZcList = value; }
        }

        // The names the user supplementary ration maintenance uses: the ration (RatID), the key, code and name.
        [System.Xml.Serialization.XmlIgnore]
        public int CustomRationId { get { return RatID ?? 0; } set { RatID = value; } }
        /// <summary>
        /// Virtual so that CustomRationContentZc can point it at ParentId instead. On a plain
        /// content row it is the row's own ID.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual int CustomRationContentId { get { return ID; } set { ID = value; } }
        /// <summary>
        /// ContentBh and ContentDes only rename MatBH and ClMc. They add no storage or checks.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ContentBh { get { return MatBH; } set { MatBH = value; } }
        [System.Xml.Serialization.XmlIgnore]
        public string ContentDes { get { return ClMc; } set { ClMc = value; } }
    }

    [Serializable]
    public class CustomRationContentZcList : List<CustomRationContentZc>
    {
    }

    /// <summary>
    /// Inherits every content member, including its own CustomRationContentZcList, so the type
    /// itself allows material rows to nest.
    /// </summary>
    [Serializable]
    public class CustomRationContentZc : CustomRationContent
    {
        /// <summary>
        /// Serialized through ParentId. Reading or setting CustomRationContentId on this type uses
        /// this value, not the inherited ID.
        /// </summary>
        private int parentId;

        public int ParentId {
            get{ return parentId; }
            set{ parentId = value; }
        }

        /// <summary>The content row (ParentId) the material row belongs to.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int CustomRationContentId { get { return ParentId; } set { ParentId = value; } }
        // Not saved: the row's own key, the default material number it came from and its configured code.
        [System.Xml.Serialization.XmlIgnore]
        public Guid CustomRationContentZcId { get; set; }
        /// <summary>
        /// RationNo and Cnf, like the Guid above, are never written by serialization. The Guid
        /// stays Guid.Empty unless a caller sets it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string RationNo { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string Cnf { get; set; }
    }

    public partial class ProjectType
    {
        /// <summary>
        /// Pairs an integer ID with a type name through plain field-backed properties with no
        /// validation.
        /// </summary>
        private int id;
        private string typeName;

        public int ID {
            get{ return id; }
            set{ id = value; }
        }
        public string TypeName {
            get{ return typeName; }
            set{ typeName = value; }
        }
    }
}
