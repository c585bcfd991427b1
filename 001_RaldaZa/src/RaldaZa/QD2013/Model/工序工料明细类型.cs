namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工序工料明细的类型
    /// </summary>
    public enum 工序工料明细类型
    {
        类型1 = 1,
        类型2,
        类型3,
        类型4,
    }

    /// <summary>
    /// 元素列表中的元素种类（ElementType 的取值）
    /// </summary>
    public static class EleType
    {
        /// <summary> 材料汇总项 </summary>
        public const ElementType ClHz = ElementType.ClHz;

        /// <summary> 包含: the sub elements an analysis item contains, of any kind (MyFilter) </summary>
        public const int IsContained = 7;
    }
}
