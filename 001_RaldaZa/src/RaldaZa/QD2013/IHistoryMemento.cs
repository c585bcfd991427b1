using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 表示历史记录
    /// </summary>
    public abstract class HistoryMemento : IHistoryMemento
    {
        private static readonly System.Collections.Generic.Dictionary<Guid, System.Collections.Generic.List<IMemento>> _saved = new System.Collections.Generic.Dictionary<Guid, System.Collections.Generic.List<IMemento>>();

        /// <summary>
        /// Keeps the mementos (the state they hold) and gives the key they are kept under; RestoreFromByte takes
        /// them back once and undoes them.
        /// </summary>
        public static byte[] SaveToByte(System.Collections.Generic.IEnumerable<IMemento> mementos)
        {
            Guid key = Guid.NewGuid();
            _saved[key] = new System.Collections.Generic.List<IMemento>(mementos);
            return key.ToByteArray();
        }

        /// <summary>
        /// Sets back the state kept under the key SaveToByte gave; an unknown key sets nothing.
        /// </summary>
        public static void RestoreFromByte(byte[] data)
        {
            System.Collections.Generic.List<IMemento> mementos;
            Guid key = new Guid(data);
            if (!_saved.TryGetValue(key, out mementos))
                return;
            _saved.Remove(key);
            mementos.ForEach(memento => memento.Undo());
        }

        /// <summary>
        /// Shared counter, so ids follow creation order across all mementoes in the process.
        /// </summary>
        static int nextId;
        private bool _disposed;

        protected abstract IHistoryMemento OnUndo();

        public abstract void FocusToElement(Action<object> focusAction);

        public HistoryMemento(string name)
        {
            Name = name;
            Id = nextId++;
        }


        public string Name
        {
            get;
            set;
        }

        public int Id
        {
            get;
            set;
        }

        public Guid SeriesGuid
        {
            get;
            set;
        }


        /// <summary>
        /// 把该环境的修改刷新到Workspace上下文中，并更新相应的界面控件
        /// </summary>
        public void Flush()
        {
            // Does nothing once disposed.
            if (_disposed)
                return;

            OnFlush();
        }

        /// <summary>
        /// 关闭该环境,此时不用刷新该环境的修改到上下文中
        /// </summary>
        public virtual void Close()
        {

            Dispose();
        }

        protected virtual void OnFlush()
        {

        }


        /// <summary>
        /// 执行撤销操作
        /// </summary>
        public IHistoryMemento PerformUndo()
        {
            var undo = OnUndo();

            return undo;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }



        /// <summary>
        /// Runs at most once. DoDisposeing runs only for an explicit Dispose, while DoDispose runs
        /// in both cases.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                    DoDisposeing();

                DoDispose();
                _disposed = true;
            }
        }

        protected virtual void DoDispose()
        {

        }

        protected virtual void DoDisposeing()
        {

        }

        /// <summary>
        /// 检查该环境中的任何环境是否是其子类或本身，通过Return_value传回
        /// </summary>
        public virtual bool AnyElementIsT<T>()
        {
            return this is T;
        }


        public virtual MementoKind GetMementoKind()
        {
            return MementoKind.AppMemento;
        }

        /// <summary>
        /// The element records the step puts back: none unless the step keeps them.
        /// </summary>
        public virtual System.Collections.Generic.List<RaldaZa.QD2013.Model.IMemento> MementoList
        {
            get { return new System.Collections.Generic.List<RaldaZa.QD2013.Model.IMemento>(); }
        }
    }

    /// <summary>
    /// 历史数据，保存在db中
    /// </summary>
    [Serializable]
    public abstract class HistoryMementoData : IDisposable
    {
        /// <summary>
        /// Dispose(bool) does nothing here. Derived data classes override it to release resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {

        }
    }
}
