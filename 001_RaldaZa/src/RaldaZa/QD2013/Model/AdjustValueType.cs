namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Implicit values run from 0 to 3 in declared order, so reordering renumbers them.
    /// </summary>
    public enum AdjustValueType
    {
        单价,
        数量,
        企管费率,
        利润率
    }
}
