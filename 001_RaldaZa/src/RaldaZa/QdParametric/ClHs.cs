/*
 * Abstract base for HsBase entries that carry one material's code, name, spec, unit, price and
 * untyped item. Subclasses supply Index, Type and Name.
 */
namespace RaldaZa.QdParametric
{
    public abstract class ClHs : HsBase
    {
        public string ClBh { get; set; }
        public string ClMc { get; set; }
        public string ClGg { get; set; }
        public string ClDw { get; set; }
        public double ClDj { get; set; }
        public object ClItem { get; set; }
    }
}
