namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// How a line's quantity is worked out (HLItem.Flag_Jslx holds the number of the kind as text):
    /// by its formula, or as a percentage of the lines before it.
    /// </summary>
    public enum HLMode
    {
        计算式 = 0,
        百分比 = 1
    }
}
