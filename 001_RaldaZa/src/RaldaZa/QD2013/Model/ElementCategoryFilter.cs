/*
 * A quick filter that passes a non-null element only when its Category() equals the built-in
 * category fixed at construction; null never passes.
 */
namespace RaldaZa.QD2013.Model
{
    public class ElementCategoryFilter : ElementQuickFilter
    {
        private readonly BuiltInCategory _mCategory;

        public ElementCategoryFilter(BuiltInCategory category)
        {
            _mCategory = category;
        }

        public override bool PassesFilter(Element element)
        {
            return element != null && element.Category() == _mCategory;
        }
    }
}
