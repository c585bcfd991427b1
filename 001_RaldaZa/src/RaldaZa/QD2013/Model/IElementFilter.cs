/*
 * A factory makes a filter builder from a key string. The builder tests an element alone or with a
 * document and a dwjd string, and a verifier reports CheckLimit.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IElementPropertyFilterFactory
    {
        IFilterBuilder CreateFilterBuilder(string keyvalue);
    }

    public interface IFilterBuilder
    {
        bool PassesFilter(Element element);
        bool PassesFilter(Element element, Document doc, string dwjd);
    }

    public interface IElementVerifier
    {
        bool CheckLimit();
    }
}
