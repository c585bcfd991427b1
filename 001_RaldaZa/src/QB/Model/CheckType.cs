namespace QB.Model
{
    /// <summary>
    /// 检查类型 of a bidder's file: BH 标后 (the bid as handed in), BQ 标前 (a check before the opening).
    /// </summary>
    public enum CheckType : byte
    {
        BH = 0,
        BQ = 1,
    }
}
