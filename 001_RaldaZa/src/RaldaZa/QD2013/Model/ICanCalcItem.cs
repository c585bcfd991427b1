/*
 * Contract exposing one method that returns an IDocument.
 */
namespace RaldaZa.QD2013.Model
{
    public interface ICanCalcItem
    {
        IDocument GetIDocument();
    }
}
