/*
 * Items that implement ICanCalcItem hand out an IDocument through GetIDocument.
 */
namespace RaldaZa.QD2013.Model
{
    public interface ICanCalcItem
    {
        IDocument GetIDocument();
    }
}
