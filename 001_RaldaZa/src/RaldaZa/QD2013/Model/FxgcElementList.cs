using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A flat view of a Fxgc's child items (its item lists and fee items, see
    /// Fxgc.GetChildElementList). The items keep their own owners: adding them here does not
    /// move them.
    /// </summary>
    [Serializable]
    public class FxgcElementList : ElementList<Element>
    {
        protected override void OnItemAdded(Element item)
        {
        }
    }
}
