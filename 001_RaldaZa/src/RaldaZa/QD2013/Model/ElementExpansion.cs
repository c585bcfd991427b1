/*
 * Extension that builds a memento of an element from the caller's selectors, always passing a list
 * holding only a Numbering selector as GenerateMemento's second argument.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
namespace RaldaZa.QD2013.Model
{
    public static class ElementExpansion
    {
        public static IMemento GenerateMementoEx<TElement>(this TElement element, params Expression<Func<TElement, object>>[] selects) where TElement : Element
        {
            return element.GenerateMemento(selects, new List<Expression<Func<TElement, object>>>
            {
                (TElement x) => x.Numbering
            });
        }
    }
}
