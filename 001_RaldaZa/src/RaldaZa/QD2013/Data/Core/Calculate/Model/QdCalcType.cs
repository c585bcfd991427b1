namespace RaldaZa.QD2013.Data.Core.Calculate.Model
{
    /// <summary>
    /// 清单计价方式
    /// </summary>
    public enum QdCalcType
    {
        /// <summary>一般计价</summary>
        Normal,
        /// <summary>总承包</summary>
        GeneralContracting
    }
}
