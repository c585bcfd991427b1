namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 设备费项目
    /// </summary>
    public class SbFy : XmItem
    {
        /// <summary>
        /// 是否厂家定制（预估计设备按它取编号）
        /// </summary>
        public bool IsCjdz { get; set; }
    }
}
