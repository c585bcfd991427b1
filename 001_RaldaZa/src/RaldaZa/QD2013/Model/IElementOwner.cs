namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// An element that holds its child elements in one list; undo records find an element's
    /// position through it.
    /// </summary>
    public interface IElementOwner
    {
        System.Collections.IList Children { get; }
    }
}
