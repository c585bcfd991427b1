namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A document that holds bill items (XmItem) under it.
    /// </summary>
    public interface XmItemDocument
    {
    }

    public sealed partial class Document : XmItemDocument
    {
    }
}
