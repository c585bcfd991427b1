/*
 * An ElementFilter subclass whose settings are all read-only: a property name, a single value, an
 * array of values, a separator char and an exact-match flag.
 */
namespace RaldaZa.QD2013.Model
{
    public class ElementPropertyFilter : ElementFilter
    {
        private readonly string propertyName;
        private readonly string filterValue;
        private readonly string[] filterValues;
        private readonly char separator;
        private readonly bool exactMatch;
    }
}
