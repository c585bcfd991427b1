using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// Excel目录结构
    /// </summary>
    [Serializable]
    public class Root
    {
        /// <summary>
        /// 所有节点
        /// </summary>
        public List<ColumnTable> ColumnTables;
    }
}
