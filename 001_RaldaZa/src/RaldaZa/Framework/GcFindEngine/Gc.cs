/*
 * Holds a project's bill items as Qd objects; QdItems stays null until it is assigned.
 */
using System.Collections.Generic;
using RaldaZa.Framework.Common;

namespace RaldaZa.Framework.GcFindEngine
{
    public class Gc : Base
    {
        /// <summary>
        /// 获取一个分部分项清单的List
        /// </summary>
        public List<Qd> QdItems { get; set; }

    }
}
