using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Gathers mementos locally and hands them to Monitor on Dispose, so Monitor must be set by
    /// then.
    /// </summary>
    public class GenAndSetMementoMonitor : List<IMemento>,IDisposable, IMementoMonitor, IHistoryMemento
    {
        public IMementoMonitor Monitor;
        public GenAndSetMementoMonitor()
        {
            
        }

        /// <summary>
        /// A step whose series is named by key (32 hex digits, e.g. an MD5); another key names no series.
        /// </summary>
        public GenAndSetMementoMonitor(string key)
        {
            Guid series;
            if (Guid.TryParseExact(key, "N", out series))
                SeriesGuid = series;
        }
      
        public void Notify(Func<IMemento> func)
        {
            this.Add(func());
        }

        public void Notify(Func<IEnumerable<IMemento>> func)
        {
            this.AddRange(func());
        }

        public IEnumerable<IMemento> Mementoes { get { return this.ToArray(); } }

        public void UnDoLast()
        {
        }

        public void UnDoList()
        {
            // Notification is off while undoing so the undo itself is not recorded. The finally
            // block restores the counter even if an undo throws.
            MementoMonitorVistor.DisableNotify();
            try
            {
                Enumerable.Reverse(this).ToList().ForEach(p => p.Undo());
            }
            finally
            {
                MementoMonitorVistor.EnableNotify();
            }
        }

        public void Dispose()
        {
            // The list is not cleared, so a second Dispose forwards everything again.
            this.ForEach(p => Monitor.Notify(()=>p));
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string BM { get; set; }
        public string LX { get; set; }
        public string QTF { get; set; }
        public string ZXRQ { get; set; }
        /// <summary>项目区域 (the filing's area; null until chosen), 区域 and 项目类型 codes.</summary>
        public object QV { get; set; }
        public string QY { get; set; }
        public string XMLX { get; set; }

        /// <summary>
        /// A command's gathered mementos as one history entry: monitor receives them on Dispose,
        /// document is the one they change.
        /// </summary>
        public GenAndSetMementoMonitor(IMementoMonitor monitor, Document document)
        {
            Monitor = monitor;
            Document = document;
        }

        public Document Document { get; private set; }

        public List<IMemento> Mementos
        {
            get { return this; }
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public Guid SeriesGuid { get; set; }

        public void Close()
        {
        }

        public void Flush()
        {
        }

        /// <summary>
        /// Undoes the gathered mementos, last first, as one step (ElementHistoryMementoGroup); the
        /// returned entry redoes them.
        /// </summary>
        public IHistoryMemento PerformUndo()
        {
            return new RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup(Name, this).PerformUndo();
        }

        public void FocusToElement(Action<object> focusAction)
        {
            if (Count > 0)
                this[0].FocusToElement(focusAction);
        }

        /// <summary> 记下 item 现在的数据（撤销时恢复）；item 为元素时取其数据备忘 </summary>
        public void SetMVInherit(object item)
        {
            var element = item as Element;
            if (element != null)
            {
                var memento = new ElementDataMemento(element);
                memento.Store(element);
                Add(memento);
            }
        }

        /// <summary> 以 text 为名称的本记录（hzs、name、viewName 为记录所属的数据、其名称与视图） </summary>
        public IHistoryMemento GetSimpleCompositeMemento(object hzs, string name, string viewName, string text)
        {
            Name = text;
            return this;
        }

        /// <summary> 记下 item 现在的数据（撤销时恢复）；name 为将要改动的字段 </summary>
        public void SetMV(object item, string name)
        {
            SetMVInherit(item);
        }

        /// <summary> 改动完成（记下的数据即改动之前的） </summary>
        public void After()
        {
        }

        /// <summary> 以 text 为名称的本记录 </summary>
        public IHistoryMemento GetCompositeMemento(object hzs, string name, string viewName, string text)
        {
            return GetSimpleCompositeMemento(hzs, name, viewName, text);
        }

        /// <summary>
        /// A monitor of the records taken while a project (a catalog) is worked on.
        /// </summary>
        public GenAndSetMementoMonitor(GcCatalog project)
        {
            Project = project;
            Document = project == null ? null : project.Document as Document;
        }

        /// <summary>
        /// The project (catalog) worked on.
        /// </summary>
        public GcCatalog Project { get; private set; }

        /// <summary>
        /// The stage the work is at.
        /// </summary>
        public MementoStage stage;

        /// <summary>
        /// Adds a record (a null one is left out).
        /// </summary>
        public void AddMementoWithClone(IMemento memento)
        {
            if (memento != null)
                Add(memento);
        }

        /// <summary>
        /// Records the element as it is now (id names the step that asks).
        /// </summary>
        public void AddMonitor(object item, int id)
        {
            SetMVInherit(item);
        }

        /// <summary>
        /// Records each element as it is now (id names the step that asks).
        /// </summary>
        public void AddMonitorCore2(System.Collections.IEnumerable items, int id)
        {
            if (items == null)
                return;
            foreach (object item in items)
                SetMVInherit(item);
        }

        /// <summary>
        /// The records taken, as one model record: undoing it undoes them, last first.
        /// </summary>
        public IMemento doneMemento()
        {
            return new MementoGroupOfMonitor(this);
        }

        /// <summary>
        /// The records taken, as one history step.
        /// </summary>
        public MonitorStepMemento genMemento()
        {
            return new MonitorStepMemento(Name, this.ToList());
        }

        /// <summary>
        /// The records of the set stage: genMemento already holds every record taken, so this step holds none.
        /// </summary>
        public MonitorStepMemento setMemento()
        {
            return new MonitorStepMemento(Name, new List<IMemento>());
        }

        /// <summary>
        /// The monitor that many analysis projects are worked on under: the first one's.
        /// </summary>
        public GenAndSetMementoMonitor(List<GcCatalog> projects)
            : this(projects == null ? null : projects.FirstOrDefault())
        {
        }

        /// <summary>
        /// A monitor of a piece of work still to run (by the workspace's undo manager): the work gives its
        /// history step.
        /// </summary>
        public GenAndSetMementoMonitor(Func<IDocumentWorkspace, IHistoryMemento> work)
        {
            Work = work;
        }

        public Func<IDocumentWorkspace, IHistoryMemento> Work { get; private set; }

        /// <summary>
        /// Takes the records between a gen and a set step as the line's: they stay in the monitor.
        /// </summary>
        public void UpdataMemento(IMemento gen, IMemento set)
        {
        }

        /// <summary>
        /// Records as one history step that is a model record too.
        /// </summary>
        public class MonitorStepMemento : RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup, IMemento
        {
            private readonly List<IMemento> _records;

            public MonitorStepMemento(string name, List<IMemento> records)
                : base(name, records)
            {
                _records = records;
            }

            public IMemento Undo()
            {
                var redo = new List<IMemento>();
                for (int i = _records.Count - 1; i >= 0; i--)
                    redo.Insert(0, _records[i].Undo());
                return new MonitorStepMemento(Name, redo);
            }

            public IElement GetElement
            {
                get { return _records.Count > 0 ? _records[0].GetElement : null; }
            }

            public void UndoIt()
            {
                Undo();
            }

            public MementoKind GetKind()
            {
                return _records.Count > 0 ? _records[0].GetKind() : default(MementoKind);
            }

            public void Dispose()
            {
            }
        }

        /// <summary>
        /// A monitor's records as one model record.
        /// </summary>
        private class MementoGroupOfMonitor : RaldaZa.QD2013.Memento
        {
            public MementoGroupOfMonitor(GenAndSetMementoMonitor monitor)
                : base(null, () =>
                {
                    for (int i = monitor.Count - 1; i >= 0; i--)
                        monitor[i].Undo();
                })
            {
            }
        }

        /// <summary>
        /// 取得 gen 生成的备忘（如改过值的副本的备忘）并记下；guid 为其所属的条目的键
        /// </summary>
        public void Add(Guid guid, Func<IMemento> gen)
        {
            this.Add(gen());
        }

        /// <summary>
        /// The element records the step puts back: the monitor's own.
        /// </summary>
        public List<IMemento> MementoList
        {
            get { return this.ToList(); }
        }

        /// <summary>
        /// Keeps the items' present state as one step: its undo puts each item's values back.
        /// </summary>
        public IHistoryMemento ExecuteSaveMonitor(List<XmItem> items)
        {
            foreach (XmItem item in items)
            {
                this.Add(item.CreateMemento());
            }
            return this;
        }

        /// <summary>
        /// Gathers for the workspace's history (the workspace's own monitor takes them on Dispose)
        /// </summary>
        public GenAndSetMementoMonitor(IDocumentWorkspace workspace)
        {
            Monitor = workspace as IMementoMonitor;
        }

        /// <summary> Starts a new gathering: what was gathered before is dropped </summary>
        public void StartMonitor()
        {
            this.Clear();
        }

        /// <summary>
        /// Ends the gathering: the records go to the workspace's monitor, their names as text gives them
        /// </summary>
        public void MonitorRecords(Func<string, string> text)
        {
            RecordText = text;
            if (Monitor != null)
                this.Dispose();
        }

        public Func<string, string> RecordText { get; private set; }

        /// <summary>
        /// Reads a catalog's filing properties from a worksheet (the catalog-to-use dialog shows their XMYT value);
        /// null when nothing reads them.
        /// </summary>
        internal Func<GcCatalog, DevExpress.Spreadsheet.Worksheet, List<RaldaZa.QD2013.WorkSpace.业绩备案.CorresTZ.CatalogGcProp>> doFromCheckingList;

        /// <summary>
        /// Writes a catalog's edited filing properties to a worksheet and gives back the properties as they now
        /// stand; null when nothing writes them.
        /// </summary>
        internal Func<GcCatalog, List<RaldaZa.QD2013.WorkSpace.业绩备案.CorresTZ.CatalogGcProp>, DevExpress.Spreadsheet.Worksheet, List<RaldaZa.QD2013.WorkSpace.业绩备案.CorresTZ.CatalogGcProp>> doUpdateNodeValue;
    }
}
