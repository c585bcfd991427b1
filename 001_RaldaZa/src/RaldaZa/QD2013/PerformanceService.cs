using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A measured stretch of work on a document (the group conversion dialog opens one around a change of the
    /// project's view): a scope made for the data worked on, and the contexts recorded in it.
    /// </summary>
    public interface IPerformanceService : IDisposable
    {
        IPerformanceService CreateNew(object data);

        void Add(object context);
    }

    /// <summary>
    /// A scope of the workspace's performance service: it keeps the contexts added while it is open.
    /// </summary>
    public class PerformanceService : IPerformanceService
    {
        private readonly List<object> _contexts = new List<object>();

        public object Data { get; private set; }

        public IEnumerable<object> Contexts
        {
            get { return _contexts; }
        }

        public IPerformanceService CreateNew(object data)
        {
            return new PerformanceService { Data = data };
        }

        public void Add(object context)
        {
            _contexts.Add(context);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A context that records a scope and the rows it changed, and nothing else.
    /// </summary>
    public class EmptyPerformanceContext
    {
        public EmptyPerformanceContext(IPerformanceService service, System.Data.DataRow[] features)
        {
            Service = service;
            Features = features;
        }

        public IPerformanceService Service { get; private set; }

        public System.Data.DataRow[] Features { get; private set; }
    }

    /// <summary>
    /// Makes the workspace's mementos of an item: its quantity and its lines' quantities and prices, set back by
    /// Undo.
    /// </summary>
    public class WsMementoFactory
    {
        public IMemento Create(XmItem item)
        {
            return new ItemLinesMemento(item);
        }

        private sealed class ItemLinesMemento : IMemento
        {
            private readonly XmItem _item;
            private readonly double _sl;
            private readonly List<Tuple<HLItem, double, double>> _lines;

            public ItemLinesMemento(XmItem item)
            {
                _item = item;
                _sl = item.SL;
                _lines = item.HLItems.Cast<HLItem>().Select(line => Tuple.Create(line, line.SL, line.DJ)).ToList();
            }

            public IMemento Undo()
            {
                var redo = new ItemLinesMemento(_item);
                _item.SL = _sl;
                foreach (var line in _lines)
                {
                    line.Item1.SL = line.Item2;
                    line.Item1.DJ = line.Item3;
                }
                return redo;
            }

            public void FocusToElement(Action<object> focusAction)
            {
                if (focusAction != null)
                    focusAction(_item);
            }

            public IElement GetElement
            {
                get { return _item; }
            }

            public void UndoIt()
            {
                Undo();
            }

            public MementoKind GetKind()
            {
                return default(MementoKind);
            }

            public void Dispose()
            {
            }
        }
    }
}
