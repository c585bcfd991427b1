namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 项目的造价方式：名称与金额计算式（如 "JE1+JE2+JE3+JE4"）
    /// </summary>
    [System.Serializable]
    public class XmZjfsInfo
    {
        public string 名称 { get; set; }

        /// <summary>
        /// 金额计算式
        /// </summary>
        public string JE { get; set; }
    }
}
