/*
 * FlBaseItem keeps a child list whose type must implement IElementList and have a parameterless
 * constructor. FlItem takes FlList as that type, and FlList is an ElementList of FlItem, so items
 * nest to any depth.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class FlBaseItem<T> : FlBaseItem where T : IElementList, new()
    {
        private T items;
    }
    [Serializable]
    public class FlItem : FlBaseItem<FlList>
    {
        private bool isChecked;
        private bool isFixed;
        private string code;
        private string caption;
    }
    [Serializable]
    public class FlList : ElementList<FlItem>
    {
    }
}
