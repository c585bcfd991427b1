using System;

namespace QB.Core.Services
{
    /// <summary>
    /// 计算式服务: the formula settings kept at the JSS host. Without a host nothing is read.
    /// </summary>
    [Serializable]
    public class JzwContext
    {
        private readonly string _host;

        public JzwContext(string host)
        {
            _host = host;
        }

        /// <summary>
        /// The value of the field of the table's entry; empty when no host serves it.
        /// </summary>
        public string GetJson(string table, string id, string field, string version)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 偏差单位设置: the file path and the part name a document is resolved by.
    /// </summary>
    [Serializable]
    public class DeviationUnitSetup
    {
        public DeviationUnitSetup(string documentPath, string partName)
        {
            DocumentPath = documentPath;
            PartName = partName;
        }

        public string DocumentPath { get; private set; }

        public string PartName { get; private set; }
    }
}
