using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A quota item kept with a stored value (XmValueStoreInfo.Des): its code and quantity.
    /// </summary>
    [Serializable]
    public class DeItem
    {
        /// <summary>
        /// 定额编号
        /// </summary>
        public string DeBh { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public double Sl { get; set; }
    }
}
