namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// 自定义文本类型: what a <see cref="TextBoxEx"/> accepts.
    /// </summary>
    public enum TextBoxType
    {
        NormalText = 0,
        OnlyNumber,
        OnlyInteger,
        OnlyPositive,
        OnlyPositiveInteger,
        SelectText,
    }
}
