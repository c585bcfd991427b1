namespace QB.Model
{
    /// <summary>
    /// How a bill item stands against the standard list.
    /// </summary>
    public enum XmItemStates
    {
        Normal,
        /// <summary>
        /// 新增：not in the standard list
        /// </summary>
        Inserted,
    }

    /// <summary>
    /// Names of sections.
    /// </summary>
    public static class ConstantCataory
    {
        /// <summary>
        /// The name every ordinary (unnamed) section gets.
        /// </summary>
        public const string PECATAGORY = "普通分部";
    }
}
