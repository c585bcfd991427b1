/*
 * Defines one node of a fee condition template tree for XML serialization. Every value is a string
 * attribute, and nested conditions are written as repeated FeeConditionTemplate child elements,
 * which gives a recursive tree. Content and FeeRange each come paired with a matching Value
 * attribute, and the class keeps each pair independent without checking one against the other.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    [Serializable]
    public class FeeConditionTemplate
    {
        /// <summary>
        ///费用条件模板
        /// </summary>
        public FeeConditionTemplate()
        { }

        #region Model
        /// <summary>
        /// Every field starts as null. A null field is left out of the XML entirely rather than
        /// being written as an empty attribute.
        /// </summary>
        private string _id;
        private string _name;
        private string _var;
        private string _editortype;
        private string _content;
        private string _contentvalue;
        private string _feerange;
        private string _feerangevalue;
        private string _parentid;
        private string _remark;

        [XmlAttribute]
        public string ID
        {
            set { _id = value; }
            get { return _id; }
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
        /// EditorType is plain text with no enumeration, so the serializer accepts any value.
        /// </summary>
        [XmlAttribute]
        public string EditorType
        {
            set { _editortype = value; }
            get { return _editortype; }
        }

        [XmlAttribute]
        public string Content
        {
            set { _content = value; }
            get { return _content; }
        }

        /// <summary>
        /// ContentValue is stored separately from Content; setting one does not update the other.
        /// </summary>
        [XmlAttribute]
        public string ContentValue
        {
            set { _contentvalue = value; }
            get { return _contentvalue; }
        }

        [XmlAttribute]
        public string FeeRange
        {
            set { _feerange = value; }
            get { return _feerange; }
        }

        /// <summary>
        /// FeeRangeValue is likewise independent of FeeRange, and neither is parsed or validated.
        /// </summary>
        [XmlAttribute]
        public string FeeRangeValue
        {
            set { _feerangevalue = value; }
            get { return _feerangevalue; }
        }

        /// <summary>
        /// ParentId and ID are both strings. Nothing here links them, so the nesting in the XML
        /// comes only from the child elements.
        /// </summary>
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
        #endregion Model
        /// <summary>
        /// 子费用条件模板集合
        /// </summary>
        [XmlElement(ElementName = "FeeConditionTemplate")]
        public List<FeeConditionTemplate> ChildTemplates;
    }
}
