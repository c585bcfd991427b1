namespace QB.Core.EnumType
{
    /// <summary>
    /// Kind of a bill or measure row (XmItem.XmItemType); QbInvalid rows are left out of the evaluation.
    /// 0 is an ordinary row that has not been marked.
    /// </summary>
    public enum XMItemType
    {
        QbInvalid = 1,
    }
}
