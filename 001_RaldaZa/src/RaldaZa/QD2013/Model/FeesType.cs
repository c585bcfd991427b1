namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Kind of a fee table or fee item (FyTable.SynTypeEnum, FyItem.SynTypeEnum).
    /// </summary>
    public enum FeesType
    {
        None = 0,
        /// <summary>
        /// 消耗量: holds or is an HL item.
        /// </summary>
        HL = 1,
    }
}
