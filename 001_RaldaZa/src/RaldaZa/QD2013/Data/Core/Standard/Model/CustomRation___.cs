namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Binary serialization stores the private fields, so renaming or retyping a field breaks
    /// reading data saved earlier. BaseModel must also be serializable.
    /// </summary>
    [Serializable]
    public class CustomRation: BaseModel
    {
        /// <summary>
        /// ID reads 0 until assigned. The other numbers and all text start null, so null means
        /// unset and must be checked before arithmetic.
        /// </summary>
        private int id;
        private int? idx;
        private string bh;
        private string mc;
        private string dw;
        private decimal? rgf;
        private decimal? clf;
        private decimal? jxf;
        private decimal? dj;
        private decimal? zhj;
        private string pym;
        private int? rcid;
        private int? workid;
        private string descr;
        private int? unitFactor;
        private string baseUnit;
        private string bz;
        private string lb;
        /// <summary>
        /// With no initializer this stays null until assigned; check it before iterating or adding.
        /// </summary>
        private CustomRationContentList customRationContentList;
        private string gznr;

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
        /// The property and field names differ; the field name unitFactor is what gets serialized.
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
        public CustomRationContentList CustomRationContentList {
            get{ return customRationContentList; }
            set{ customRationContentList = value; }
        }
        public string GZNR {
            get{ return gznr; }
            set{ gznr = value; }
        }
    }

    [Serializable]
    public class CustomRationContentList: List<CustomRationContent>
    {
    }

    /// <summary>
    /// RationContent must also be serializable, or serializing a ration that holds these lines
    /// fails.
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
    }

    [Serializable]
    public class CustomRationContentZcList : List<CustomRationContentZc>
    {
    }

    /// <summary>
    /// Inheriting from CustomRationContent gives each sub-line its own sub-line list, so sub-lines
    /// can nest to any depth.
    /// </summary>
    [Serializable]
    public class CustomRationContentZc : CustomRationContent
    {
        /// <summary>
        /// Not nullable, so an unset parent reads as 0.
        /// </summary>
        private int parentId;

        public int ParentId {
            get{ return parentId; }
            set{ parentId = value; }
        }
    }

    /// <summary>
    /// Unlike the other types here, this one is not marked serializable.
    /// </summary>
    public partial class ProjectType
    {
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
