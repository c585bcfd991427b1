namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 消耗量树中的定额(调价)类别行: DGLB 为 "类别,类型"
    /// </summary>
    public class DgYItem : Element
    {
        /// <summary>
        /// "类别,类型", 只有类别时类型为 定
        /// </summary>
        public string DGLB { get; set; }
    }
}
