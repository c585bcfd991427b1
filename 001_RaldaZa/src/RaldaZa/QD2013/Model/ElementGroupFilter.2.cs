/*
 * An ElementFilter subclass holding one read-only AnalzeElementType, fixed once constructed.
 */
namespace RaldaZa.QD2013.Model
{
    public class ElementGroupFilter : ElementFilter
    {
        private readonly AnalzeElementType elementType;
    }
}
