/*
 * IElementOrListBase exposes an IDocument through GetIDocument, for elements and lists alike.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IElementOrListBase
    {
        IDocument GetIDocument();
    }
}
