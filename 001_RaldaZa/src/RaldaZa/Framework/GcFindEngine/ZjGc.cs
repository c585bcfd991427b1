using System.Collections.Generic;

namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// 计价单位工程
    /// </summary>
    public class ZjGc : Base
    {
        /// <summary>
        /// 获取一个分部分项清单的List
        /// </summary>
        public List<ZjQd> QdItems { get; set; }
    }
}
