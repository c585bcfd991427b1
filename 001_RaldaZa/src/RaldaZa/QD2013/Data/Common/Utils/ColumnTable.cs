/*
 * Describes a table for XML serialization: Key and Value are written as attributes, and the Fields
 * list is written as nested elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Common.Utils
{
   [System.SerializableAttribute()]
    public class ColumnTable {
        
        public List<Field> Fields;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value;
    }
}
