using System;
using System.Collections.Generic;
using RaldaZa.QD2013.HistoryMementos;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Several steps recorded as one (history steps, or model records): undone last first.
    /// </summary>
    public class CompositeMemento : HistoryMemento
    {
        private readonly List<IHistoryMemento> _mementos = new List<IHistoryMemento>();

        public CompositeMemento(params object[] parts)
            : this(string.Empty, parts)
        {
        }

        public CompositeMemento(string name, params object[] parts)
            : base(name)
        {
            foreach (object part in parts)
            {
                if (part is IHistoryMemento)
                    _mementos.Add((IHistoryMemento)part);
                else if (part is IMemento)
                    _mementos.Add(new ElementHistoryMementoGroup(name, new List<IMemento> { (IMemento)part }));
            }
        }

        protected override IHistoryMemento OnUndo()
        {
            CompositeMemento redo = new CompositeMemento(Name);
            for (int i = _mementos.Count - 1; i >= 0; i--)
            {
                IHistoryMemento undo = _mementos[i].PerformUndo();
                if (undo != null)
                    redo._mementos.Insert(0, undo);
            }
            return redo;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }

    /// <summary>
    /// A named step holding a model record (Memento, the last one given) and the records added to it.
    /// </summary>
    public class BaseMem
    {
        private readonly List<object> _added = new List<object>();

        public BaseMem(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IMemento Memento { get; set; }

        /// <summary>
        /// Adds the records of a monitor, with the kind of operation they were taken for.
        /// </summary>
        public void AddMemento(OptType type, object memento)
        {
            _added.Add(memento);
        }
    }

    /// <summary>
    /// The stage a memento monitor is at.
    /// </summary>
    public enum MementoStage
    {
        None,
        OptStart,
        OptEnd
    }

    /// <summary>
    /// The kind of operation records were taken for.
    /// </summary>
    public enum OptType
    {
        Set,
        Gen,
        GenThenSet
    }

    /// <summary>
    /// How a bill is got and set (FxUtil.GetAndSetBill).
    /// </summary>
    public enum StagyType
    {
        Create,
        Update
    }

    /// <summary>
    /// 项目的价格类型：定额价（Dm）或定额预算价（Dy）
    /// </summary>
    public enum PriceType
    {
        Dy,
        Dm
    }
}
