namespace RaldaZa.QD2013.Model.ModelInterface
{
    /// <summary>
    /// The object a list of elements belongs to. When IsRichMany is set, the list creates new
    /// items itself and makes the owner their parent; otherwise the document creates and appends
    /// them.
    /// </summary>
    public interface ILogicObject
    {
        bool IsRichMany { get; }
    }
}
