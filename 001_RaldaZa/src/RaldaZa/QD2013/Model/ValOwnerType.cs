namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 取值所有者的种类（费用项的费率按所有者决定 0 是否照存）
    /// </summary>
    public enum ValOwnerType
    {
        Normal,
        /// <summary>
        /// 估算投标单位：费率 0 照存
        /// </summary>
        EstTenderUnit,
    }

    /// <summary>
    /// 声明自己种类的取值所有者
    /// </summary>
    public interface IValOwner
    {
        ValOwnerType ValOwnerType { get; }
    }
}
