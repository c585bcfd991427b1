namespace RaldaZa.QD2013.Model.Interface
{
    /// <summary>
    /// An item of a project's bill lists, as the ranges of the pricing name it.
    /// </summary>
    public interface IXmItem
    {
        XmItemKind ItemKind { get; }
    }
}
