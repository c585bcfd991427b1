namespace QB.Core.Controllers
{
    /// <summary>
    /// Marks the start and the end of an information block (the file info of a load).
    /// </summary>
    public enum InfoState
    {
        begin,
        end,
    }
}
