/*
 * XML configuration root whose ColumnTables list holds every ColumnTable entry.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 配置根
    /// </summary>
    [System.Serializable]
    public class Root
    {
        public List<ColumnTable> ColumnTables;
    }
}
