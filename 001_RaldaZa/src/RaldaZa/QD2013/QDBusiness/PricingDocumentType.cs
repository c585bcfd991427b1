namespace RaldaZa.QD2013.QDBusiness {
    /// <summary>
    /// 电子文档类型
    /// </summary>
    public enum PricingDocumentType {
        /// <summary>
        /// 投标报价
        /// </summary>
        投标报价 = 0,
        /// <summary>
        /// 投标报价报表(回标报表)
        /// </summary>
        投标报价报表 = 1,
        /// <summary>
        /// 投标报价报表Pdf
        /// </summary>
        投标报价报表pdf = 2,
        /// <summary>
        /// 预算造价
        /// </summary>
        预算造价 = 3,
        /// <summary>
        /// 招标清单
        /// </summary>
        招标清单 = 4,
        /// <summary>
        /// 招标清单报表
        /// </summary>
        招标清单报表 = 5,
        /// <summary>
        /// 招标清单含定额
        /// </summary>
        招标清单含定额 = 6,
        /// <summary>
        /// 招标控制价
        /// </summary>
        招标控制价 = 7,
        /// <summary>
        /// 招标控制价报表
        /// </summary>
        招标控制价报表 = 8,
        /// <summary>
        /// 工程文件
        /// </summary>
        工程文件 = 9

    }

}
