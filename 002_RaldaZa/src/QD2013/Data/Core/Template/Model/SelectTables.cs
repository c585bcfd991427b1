/*
 * An XML-serializable container. [XmlElement] writes each SelectTable as a direct child element,
 * with no wrapper, and _description starts empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Core.Template.Model
{
    [Serializable]
    public class SelectTables
    {
        [XmlElement]
        public List<SelectTable> SelectTable;

        private string _description = string.Empty;

        internal static SelectTables _Instance = null;
    }
}
