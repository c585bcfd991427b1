namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// What holds elements in one list (an element list, the owner of the elements it holds);
    /// undo records find an element's position through it.
    /// </summary>
    public interface IElementOwner
    {
        System.Collections.IList Children { get; }
    }
}
