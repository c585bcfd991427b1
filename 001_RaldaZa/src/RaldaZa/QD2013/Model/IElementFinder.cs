/*
 * Lookup contract: items are added singly or as a sequence, removed with an optional code
 * argument, found by a hash code string, or all cleared.
 */
using System;
using System.Collections.Generic;
namespace RaldaZa.QD2013.Model
{
    public interface IElementFinder<TElement>
    {
        void AddItem(IEnumerable<TElement> clItems);
        void AddItem(TElement clItem);
        void RemoveItem(TElement clItem, String code = "");
        TElement FinItem(string hashcode);
        void Clear();
    }
}
