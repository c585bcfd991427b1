/*
 * Top of the XML tree: holds the list of ColumnTable entries, each with its Field columns.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    [System.SerializableAttribute()]
    public class Root
    {
        public List<ColumnTable> ColumnTables;
    }
}
