/*
 * Declares FyItem and Fyxmzc as GcfItem subtypes that add no members; each constructor only runs
 * its base constructor.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Windows;

namespace QB.Model
{
    [Serializable]
    [ComVisible(false)]
    public class FyItem : GcfItem
    {
        public FyItem()
            : base() { }
    }

    [Serializable]
    [ComVisible(false)]
    public class Fyxmzc : FyItem
    {
        public Fyxmzc()
            : base() { }
    }
}
