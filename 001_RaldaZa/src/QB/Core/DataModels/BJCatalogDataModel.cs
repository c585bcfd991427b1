/*
 * A named unit-project grouping whose Items hold single negative-deviation rows, on top of the
 * base row fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 工程报价清标时单位工程
    /// <para>绑定负偏差列表，属性必须给get有方法</para>
    /// </summary>
    [ComVisible(false)]
    [Serializable]
    public class BJCatalogDataModel : BjNegativeBase
    {
        public string Name { get; set; }
        public List<BjNegative> Items { get; set; }
    }
}
