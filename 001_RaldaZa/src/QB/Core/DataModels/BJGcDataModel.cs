using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 报价清标时工程类别
    /// <para>绑定负偏差列表，属性必须给get有方法</para>
    /// </summary>
    [ComVisible(false)]
    [Serializable]
    public class BJGcDataModel : BjNegativeBase
    {
        public string Name { get; set; }
        /// <summary>
        /// Each entry is a unit-project level, whose own Items hold the line items.
        /// </summary>
        public List<BJCatalogDataModel> Items { get; set; }
    }
}
