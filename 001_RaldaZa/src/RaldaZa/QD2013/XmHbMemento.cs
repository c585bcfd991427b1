using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The record of a merge of a bill item's row into the row before it, by the parent's place in the document
    /// (DocIndex) and the row's index: undo has the row stand on its own again. This model merges through
    /// EngXmList.MergeXm, so the record holds the places only and undoes nothing.
    /// </summary>
    public class XmHbMemento : BaseMemento
    {
        public XmHbMemento(int parentDocIndex, int index)
        {
            ParentDocIndex = parentDocIndex;
            Index = index;
        }

        public int ParentDocIndex { get; private set; }

        public int Index { get; private set; }

        public override void UndoIt()
        {
        }

        public override IMemento GenMemento()
        {
            return new XmHbMemento(ParentDocIndex, Index);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }

        public override MementoKind GetKind()
        {
            return MementoKind.ChangedPostion;
        }
    }

    /// <summary>
    /// The record of a row's move from one index to another under its parent (by the parent's DocIndex); as
    /// XmHbMemento, it holds the places only.
    /// </summary>
    public class XmSxMemento : BaseMemento
    {
        public XmSxMemento(int parentDocIndex, int fromIndex, int toIndex, bool after)
        {
            ParentDocIndex = parentDocIndex;
            FromIndex = fromIndex;
            ToIndex = toIndex;
            After = after;
        }

        public int ParentDocIndex { get; private set; }

        public int FromIndex { get; private set; }

        public int ToIndex { get; private set; }

        public bool After { get; private set; }

        public override void UndoIt()
        {
        }

        public override IMemento GenMemento()
        {
            return new XmSxMemento(ParentDocIndex, ToIndex, FromIndex, After);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }

        public override MementoKind GetKind()
        {
            return MementoKind.ChangedPostion;
        }
    }
}
