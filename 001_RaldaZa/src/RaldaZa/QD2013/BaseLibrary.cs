using System;
using System.IO;
using System.Xml.Serialization;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// One pricing library used by a project, stored as XML with most values as attributes of a
    /// single element.
    /// </summary>
    [Serializable]
    public class BaseLibrary
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string BH { get; set; }

        [XmlAttribute]
        public string DataName { get; set; }

        [XmlAttribute]
        public string ProjectName { get; set; }

        [XmlAttribute]
        public string Specialty { get; set; }

        [XmlAttribute]
        public string TypeName { get; set; }

        [XmlAttribute]
        public string ResourceType { get; set; }

        [XmlAttribute]
        public string ValuModel { get; set; }

        [XmlAttribute]
        public string Ver { get; set; }

        [XmlAttribute]
        public DateTime? ReleDate { get; set; }

        [XmlAttribute]
        public int State { get; set; }

        [XmlAttribute]
        public int IsUserAdded { get; set; }

        [XmlAttribute]
        public string TypeSort { get; set; }

        [XmlAttribute]
        public string TemplateKind { get; set; }

        /// <summary>
        /// This property lacks [XmlAttribute], so XmlSerializer writes it as a child element, not
        /// an attribute.
        /// </summary>
        public string PayTaxMode { get; set; }

        [XmlAttribute]
        public string DataSort { get; set; }

        [XmlAttribute]
        public string ListingDb { get; set; }

        [XmlAttribute]
        public string RationDb { get; set; }

        [XmlAttribute]
        public string MaterialDb { get; set; }

        [XmlAttribute]
        public int Idx { get; set; }

        /// <summary>
        /// Path, Name and NameNoExt are left out of the XML and stay null after loading.
        /// </summary>
        [XmlIgnore]
        public string Path { get; set; }
        [XmlIgnore]
        public string Name { get; set; }

        [XmlIgnore]
        public string NameNoExt { get; set; }

        /// <summary>
        /// 库中数据所在的表、读取的列（FieldNames）与其默认值（FieldValues）、筛选条件与排序列；
        /// 由程序按库的用途设置（见 RationNavigationManager），不存入 XML
        /// </summary>
        [XmlIgnore]
        public string TableName { get; set; }

        [XmlIgnore]
        public string FieldNames { get; set; }

        [XmlIgnore]
        public string FieldValues { get; set; }

        [XmlIgnore]
        public string WhereClause { get; set; }

        [XmlIgnore]
        public string OrderField { get; set; }
    }
}
