/*
 * Defines one node of a cost template tree that the XML serializer reads and writes. Scalar values
 * become attributes of a CostTemplate element, except Sort, which has no attribute mark and so
 * becomes a child element. Nested cost templates are written as repeated CostTemplate child
 * elements with no wrapper, so a document can nest to any depth.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    [Serializable]
    public class CostTemplate
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create nodes while reading.
        /// </summary>
        public CostTemplate()
        { }

        #region Model
        /// <summary>
        /// ID is an int, so it is always written as an attribute, with 0 when it was never set. A
        /// non-numeric ID attribute makes deserialization fail.
        /// </summary>
        private int _id;
        private string _bm;
        private string _name;
        private string _var;
        private string _ratevar;
        private string _alias;
        private string _calformula;
        private string _cnjss;
        private string _calmethod;
        private string _ratesrc;
        private string _lx;
        private string _units;
        private string _lxbs;
        private string _qdbh;
        private string _ishjx;
        /// <summary>
        /// ParentId is a string while ID is an int. Nothing in this class links the two; the
        /// nesting in the XML comes from the child elements.
        /// </summary>
        private string _parentid;
        private string _remark;
        private int _sort;
        private bool _bkjz;

        [XmlAttribute]
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// String attributes are left out of the XML when they are null, and they read back as null
        /// when they are absent.
        /// </summary>
        [XmlAttribute]
        public string BM
        {
            set { _bm = value; }
            get { return _bm; }
        }

        [XmlAttribute]
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }

        [XmlAttribute]
        public string Var
        {
            set { _var = value; }
            get { return _var; }
        }
        /// <summary>
        /// 没有改为空
        /// </summary>
        [XmlAttribute]
        public string RateVar
        {
            // The setter stores the value as given. The field starts as null, so an empty string
            // appears only if a caller assigns one.
            set { _ratevar = value; }
            get { return _ratevar; }
        }
        /// <summary>
        /// 没有改为名称
        /// </summary>
        [XmlAttribute]
        public string Alias
        {
            set { _alias = value; }
            get { return _alias; }
        }

        [XmlAttribute]
        public string CalFormula
        {
            set { _calformula = value; }
            get { return _calformula; }
        }
        /// <summary>
        /// 没有填空
        /// </summary>
        [XmlAttribute]
        public string CnJSS
        {
            set { _cnjss = value; }
            get { return _cnjss; }
        }
        /// <summary>
        /// 没有填按计算器来
        /// </summary>
        [XmlAttribute]
        public string CalMethod
        {
            set { _calmethod = value; }
            get { return _calmethod; }
        }
        /// <summary>
        ///没有填 写空
        /// </summary>
        [XmlAttribute]
        public string RateSrc
        {
            set { _ratesrc = value; }
            get { return _ratesrc; }
        }

        [XmlAttribute]
        public string LX
        {
            set { _lx = value; }
            get { return _lx; }
        }

        [XmlAttribute]
        public string Units
        {
            set { _units = value; }
            get { return _units; }
        }
        /// <summary>
        /// 没有填 空来
        /// </summary>
        [XmlAttribute]
        public string LXBS
        {
            set { _lxbs = value; }
            get { return _lxbs; }
        }

        [XmlAttribute]
        public string QDBH
        {
            set { _qdbh = value; }
            get { return _qdbh; }
        }

        [XmlAttribute]
        public string ISHJX
        {
            set { _ishjx = value; }
            get { return _ishjx; }
        }

        [XmlAttribute]
        public string ParentId
        {
            set { _parentid = value; }
            get { return _parentid; }
        }

        [XmlAttribute]
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        /// <summary>
        /// Because Sort has no XmlAttribute mark, the serializer writes it as a Sort child element
        /// rather than an attribute. It is always written, since an int cannot be null.
        /// </summary>
        public int Sort
        {
            set { _sort = value; }
            get { return _sort; }
        }
        /// <summary>
        /// 没有赋值false
        /// </summary>
        [XmlAttribute]
        public bool Bkjz
        {
            // The serializer writes this value as the text true or false, and reading expects
            // those XML boolean forms.
            set { _bkjz = value; }
            get { return _bkjz; }
        }
        #endregion Model

        /// <summary>
        /// 子费用模板集合
        /// </summary>
        [XmlElement(ElementName = "CostTemplate")]
        public List<CostTemplate> ChildTemplates;
    }
}
