/*
 * Describes one column for XML serialization; every member is written as an attribute of the Field
 * element. Flags such as Enabled, Frozen, ReadOnly and Visible, and even Width, are strings, so
 * their text is stored as is; only Sort is an int.
 */
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    [System.SerializableAttribute()]
    public class Field
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ControlType;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Enabled;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Frozen;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Primarykey;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Query;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ReadOnly;

        /// <summary>
        /// A missing Sort attribute leaves 0 on deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Sort;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Visible;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Width;
    }

}
