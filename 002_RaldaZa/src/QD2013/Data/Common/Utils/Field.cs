/*
 * Settings for one Excel column, each written as an XML attribute; flags such as Enabled, Visible
 * and ReadOnly are kept as strings, not bools.
 */
using System;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// Excel列配置
    /// </summary>
    [Serializable]
    public class Field
    {
        [XmlAttribute]
        public string ControlType;

        [XmlAttribute]
        public string Enabled;

        [XmlAttribute]
        public string Frozen;

        [XmlAttribute]
        public string Key;

        [XmlAttribute]
        public string Primarykey;

        [XmlAttribute]
        public string Query;

        [XmlAttribute]
        public string ReadOnly;

        /// <summary>
        /// The only attribute that is not a string, so a non-numeric value makes XML
        /// deserialization fail.
        /// </summary>
        [XmlAttribute]
        public int Sort;

        [XmlAttribute]
        public string Value;

        [XmlAttribute]
        public string Visible;

        [XmlAttribute]
        public string Width;
    }
}
