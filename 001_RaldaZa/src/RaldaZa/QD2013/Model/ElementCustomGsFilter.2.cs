/*
 * Declares an ElementFilter subclass that keeps a read-only IAnalzeElement sequence, assignable
 * only during construction.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public class ElementCustomGsFilter : ElementFilter
    {
        private readonly IEnumerable<IAnalzeElement> elements;
    }
}
