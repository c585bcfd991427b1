/*
 * XML-serializable table entry: Key and Value are written as XML attributes, and Fields holds the
 * column settings as a nested element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// Excel文档附加配置文件格式
    /// </summary>
    [Serializable]
    public class ColumnTable
    {
        [XmlAttribute("Key")]
        public string Key;

        [XmlAttribute("Value")]
        public string Value;

        public List<Field> Fields;
       
    }
}
