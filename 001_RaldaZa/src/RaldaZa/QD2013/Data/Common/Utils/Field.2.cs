/*
 * Describes one configurable column, and every field is serialised as an XML attribute. Flags such
 * as Enabled, Visible and ReadOnly are kept as strings.
 */
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    [System.Serializable]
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
        /// Sort is the only numeric attribute, so a non-integer value in the XML makes
        /// deserialisation fail.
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
