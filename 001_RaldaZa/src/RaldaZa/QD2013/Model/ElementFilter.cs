/*
 * ElementFilter passes every element through both overloads and can carry a condition text.
 * ElementFilter<T> passes on only elements whose runtime type is exactly T, handing them to typed
 * overloads that subclasses override. The three-argument overloads also pass a Document and a dwjd
 * string to filters that need that context. Dispose does nothing, so wrapping a filter in a using
 * block has no effect.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    public class ElementFilter : IDisposable,IFilterBuilder
    {
        public ElementFilter()
        {
        }

        /// <summary>
        /// A filter carrying its condition text (e.g. "LB=12") in Condition; like the base filter it
        /// passes every element, the text is for callers that read it.
        /// </summary>
        public ElementFilter(string condition)
        {
            this.Condition = condition;
        }

        public string Condition { get; set; }

        public void Dispose()
        { }

        public virtual bool PassesFilter(Element element)
        {
            return true;
        }
        public virtual bool PassesFilter(Element element, Document doc, string dwjd)
        {
            return true;
        }
    }

    public class ElementFilter<T> : ElementFilter where T : Element
    {
        public override bool PassesFilter(Element element)
        {
            var st = typeof(T);
            // The test is exact type equality, so an element of a class derived from T returns
            // false here and never reaches the typed overload.
            if (element != null && element.GetType() == st)
                return PassesFilter(element as T);
            return false;
        }

        public override bool PassesFilter(Element element, Document doc, string dwjd)
        {
            var st = typeof(T);
            // The same exact-type rule as the one-argument overload applies, and doc and dwjd are
            // passed on unchanged.
            if (element != null && element.GetType() == st)
                return PassesFilter(element as T, doc, dwjd);
            return false;
        }

        public virtual bool PassesFilter(T element)
        {
            return true;
        }

        public virtual bool PassesFilter(T element, Document doc, string dwjd)
        {
            return true;
        }
    }    
}
