/*
 * Defines one node of a directory template tree for XML serialization. String values map to
 * attributes, and PropertyTables and SelectTables map to child elements named after the
 * properties. Nested directory templates are written as repeated DirTemplate child elements with
 * no wrapper. Unlike the cost template, its ID is a string, so any text round-trips and nothing is
 * parsed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    [Serializable]
    public class DirTemplate
    {
        /// <summary>
        /// Public parameterless constructor that lets XmlSerializer create nodes while reading.
        /// </summary>
        public DirTemplate()
        { }

        #region Model
        private string _id;
        private string _name;
        private string _alias;
        private string _type;
        private string _var;
        private string _sid;
        private string _dw;
        private string _mlbm;
        private string _visible;
        private string _parentid;
        private string _remark;

        [XmlAttribute]
        public string ID
        {
            // A null ID is simply left off the element; nothing here assigns one.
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
        public string Alias
        {
            set { _alias = value; }
            get { return _alias; }
        }

        [XmlAttribute]
        public string Type
        {
            set { _type = value; }
            get { return _type; }
        }

        [XmlAttribute]
        public string Var
        {
            set { _var = value; }
            get { return _var; }
        }

        [XmlAttribute]
        public string SID
        {
            set { _sid = value; }
            get { return _sid; }
        }

        [XmlAttribute]
        public string DW
        {
            set { _dw = value; }
            get { return _dw; }
        }
        /// <summary>
        /// 没有赋值 写空
        /// </summary>
        [XmlAttribute]
        public string MLBM
        {
            // The field starts as null and the setter keeps whatever it is given, so an empty
            // value appears only if a caller assigns one.
            set { _mlbm = value; }
            get { return _mlbm; }
        }

        /// <summary>
        /// Visible is kept as free text rather than a bool, so the serializer accepts any value
        /// without checking it.
        /// </summary>
        [XmlAttribute]
        public string Visible
        {
            set { _visible = value; }
            get { return _visible; }
        }
        /// <summary>
        /// 没有赋值 写空
        /// </summary>
        [XmlAttribute]
        public string ParentId
        {
            set { _parentid = value; }
            get { return _parentid; }
        }
        /// <summary>
        /// 没有赋值 写空
        /// </summary>
        [XmlAttribute]
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        /// <summary>
        /// Written as a child element named PropertyTables; its content is defined by that type.
        /// </summary>
        [XmlElement]
        public PropertyTables PropertyTables { get; set; }
        /// <summary>
        /// Written as a child element named SelectTables, alongside PropertyTables, with its
        /// content defined by that type.
        /// </summary>
        [XmlElement]
        public SelectTables SelectTables { get; set; }
        #endregion Model

        /// <summary>
        /// 子目录模板集合
        /// </summary>
        [XmlElement(ElementName = "DirTemplate")]
        public List<DirTemplate> ChildTemplates;
    }
}
