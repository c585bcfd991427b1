/*
 * An ICountChanger implementation holding a read-only IElementList and a mutable int lastCount.
 */
namespace RaldaZa.QD2013.Model
{
    public class ElementListCountChanger : ICountChanger
    {
        private readonly IElementList list;
        private int lastCount;
    }
}
