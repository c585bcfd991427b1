using System.Collections.Generic;

namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// One number of a sub-number with the figures of its entries.
    /// </summary>
    public class XYBHFormDataMx
    {
        public string 编号 { get; set; }
        public List<XYBHFormDataDetail> DetailList { get; set; }
    }
}
