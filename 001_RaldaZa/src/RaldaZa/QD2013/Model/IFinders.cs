/*
 * Lookup interfaces. One finds material or equipment items by feature text, bill name and keys,
 * and another is a generic store whose items are found by a hash string. The others are a
 * name-to-value lookup and a match item with its KvMatchKind.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model.材料;

namespace RaldaZa.QD2013.Model
{
    public interface IDwFinder
    {
        IEnumerable<DwZyClSbItem> ClSbItems { get; }
        DwZyClSbItem GetByGcTz(string gctz, string qdmc, IEnumerable<string> newkeys);
    }

    public interface IElementFinder<TElement>
    {
        void AddItem(IEnumerable<TElement> clItems);
        void AddItem(TElement clItem);
        /// <summary>
        /// The code argument is optional, so callers may pass just the item.
        /// </summary>
        void RemoveItem(TElement clItem, string code = "");
        TElement FinItem(string hashcode);
        void Clear();
    }

    public interface IKvFinder
    {
        /// <summary>
        /// value is an out parameter, so an implementer must assign it on every path, including
        /// when it returns false.
        /// </summary>
        bool FindValue(string name, out object value);
    }

    public interface IKvMatchItem
    {
        bool IsMatch(string value);
        string DefaultValue();
        string Name { get; set; }
        KvMatchKind Kind { get; }
    }

    /// <summary>
    /// Values run implicitly from None (0) to LessOrEq (6), then explicitly from All (7) to NotItem
    /// (17). Equation (1) and Eq (8), and Less (4) and LessThen (15), are therefore distinct codes.
    /// </summary>
    public enum KvMatchKind
    {
        None,
        Equation,
        UnEquation,
        Greater,
        Less,
        GreaterOrEq,
        LessOrEq,
        All = 7,
        Eq = 8,
        GreaterThanOrEq = 9,
        In = 10,
        Item = 11,
        ItemFw1BmFw2 = 12,
        ItemFw1BmFw2Fw3 = 13,
        ItemFw1Fw2 = 14,
        LessThen = 15,
        Like = 16,
        NotItem = 17,
    }
}
