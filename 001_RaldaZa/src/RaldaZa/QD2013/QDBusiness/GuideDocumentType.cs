namespace RaldaZa.QD2013.QDBusiness {
    /// <summary>
    /// 电子文档类型
    /// </summary>
    public enum GuideDocumentType {
        /// <summary>
        /// 造价电子数据交换导则文件
        /// </summary>
        造价电子数据交换导则文件 = 0,
        /// <summary>
        /// 业绩备案导则文件
        /// </summary>
        业绩备案导则文件 = 1
    }
}
