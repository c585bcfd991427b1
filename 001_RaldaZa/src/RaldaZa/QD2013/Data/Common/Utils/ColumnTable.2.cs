/*
 * XML-serialisable table entry: Key and Value are written as attributes, and Fields holds the
 * column definitions.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    [System.Serializable]
    public class ColumnTable
    {
        public List<Field> Fields;

        [XmlAttribute]
        public string  Key;
        [XmlAttribute]
        public string Value;
    }
}
