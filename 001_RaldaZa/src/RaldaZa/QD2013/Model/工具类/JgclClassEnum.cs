namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>How a match item was classified: a fixed supply way, or free.</summary>
    public enum JgclClassEnum
    {
        Fixed,
        FreeWay,
    }
}
