namespace QB.Core.DataModels
{
    /// <summary>
    /// How an XmItemLocationInfo is made: OnlyLocation gives the place alone, with no item to correct.
    /// </summary>
    public enum XmItemLocationInfoMode
    {
        OnlyLocation
    }
}
