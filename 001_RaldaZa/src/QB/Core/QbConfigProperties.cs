using System;
using System.Runtime.InteropServices;

namespace QB.Core
{
    /// <summary>
    /// The evaluation's settings its reports and checkers read: product type, decimal places,
    /// the company named on reports and the formula (JSS) host.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class QbConfigProperties
    {
        public QbConfigProperties()
        {
            DecimalPlaces = 2;
            CompanyName = string.Empty;
        }

        /// <summary>
        /// 计价产品类型
        /// </summary>
        public string IncomeProductType { get; set; }

        /// <summary>
        /// 小数位数
        /// </summary>
        public int DecimalPlaces { get; set; }

        /// <summary>
        /// 报表上的单位名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 计算式服务地址; none by default
        /// </summary>
        public string JssHost { get; set; }
    }
}
