namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 金额单位 of the worksheets: 元 or 万元.
    /// </summary>
    public enum UnitType
    {
        元 = 0,
        万元 = 1
    }

    public static class UnitTypeExtensionMethods
    {
        /// <summary>
        /// The unit a name gives: 万元 for "万元", else 元.
        /// </summary>
        public static UnitType GetUnitType(string name)
        {
            return name != null && name.Trim() == "万元" ? UnitType.万元 : UnitType.元;
        }
    }
}
