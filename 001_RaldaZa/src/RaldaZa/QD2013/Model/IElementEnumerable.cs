/*
 * A non-generic enumerable that also reports its EnumerableType.
 */
using System.Collections;

namespace RaldaZa.QD2013.Model
{
    public interface IElementEnumerable : IEnumerable
    {
        EnumerableType GetEType();
    }
}
