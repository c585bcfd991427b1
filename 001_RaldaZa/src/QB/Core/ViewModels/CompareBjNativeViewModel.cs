using System.Collections.Generic;
using System.Runtime.InteropServices;
using QB.Core.DataModels;
using QB.Model;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 北京本地评标视图模型：各表的投标人模型与比较结果
    /// </summary>
    [ComVisible(false)]
    public class CompareBjNativeViewModel
    {
        /// <summary>单位工程劳务费分摊总表</summary>
        public List<BJGcDataModel> BJGC { get; set; }
        /// <summary>安全文明费明细表</summary>
        public List<BJGcDataModel> BJAQWM { get; set; }
        /// <summary>材料表</summary>
        public List<BJGcDataModel> BjCl { get; set; }
        /// <summary>大额机械设备总表</summary>
        public List<BJGcDataModel> BjDe { get; set; }
        /// <summary>显示的比较结果：每行的首格</summary>
        public List<Catalog> BjnativeResults { get; set; }
        /// <summary>报表行</summary>
        public List<List<Catalog>> BjnativeReportResultResults { get; set; }
    }
}
