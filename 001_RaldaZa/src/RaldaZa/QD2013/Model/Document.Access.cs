using System;
using System.Collections.Generic;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The members other parts of the program (auto calculation, file adjustments, material
    /// matching, lock items) read off a document.
    /// </summary>
    partial class Document
    {
        /// <summary>
        /// The document as the root element of its element tree: the project totals, its dirty
        /// and deleted state are read off it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Element Element
        {
            get { return this; }
        }

        /// <summary>
        /// Where the workspace that shows the document stands: its active catalog, or the
        /// document itself while no workspace shows it or nothing is active.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ElementLocation ActiveDocumentDesc
        {
            get
            {
                Element active = this._workspace == null ? null : this._workspace.ActiveCatalog;
                return new ElementLocation(active ?? this);
            }
        }

        [NonSerialized]
        private List<WjtzXm> _excludes;

        /// <summary>
        /// The file adjustment items left out by the mutual exclusions of the executing ones;
        /// rebuilt by WjtzXm.CheckExclusion each time a file is ticked or unticked.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<WjtzXm> Excludes
        {
            get { return this._excludes ?? (this._excludes = new List<WjtzXm>()); }
            set { this._excludes = value; }
        }

        /// <summary>
        /// Every item of the project: the items of all catalogs, with their child items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<XmItem> Xms
        {
            get { return this.GetXmItems(true); }
        }

        /// <summary>
        /// Recalculates the whole project through the calculator of the workspace that shows the
        /// document (forced, so values not marked dirty are recalculated too); a document no
        /// workspace shows has no calculator, and nothing is done.
        /// </summary>
        public void _CalcAll()
        {
            if (this._workspace != null && this._workspace.Calcer != null)
            {
                this._workspace.Calcer.CalcProject(true);
            }
        }

        /// <summary>
        /// The unit project (单位工程) the workspace's active catalog lies in; null while no
        /// workspace shows the document or the active catalog is above the unit projects.
        /// </summary>
        public Dwgc GetCurDwgc()
        {
            Element element = this._workspace == null ? null : this._workspace.ActiveCatalog;
            while (element != null && !(element is Dwgc) && !(element is Document))
            {
                element = element.Parent;
            }
            return element as Dwgc;
        }

        [NonSerialized]
        private Dictionary<Type, object> _workers;

        /// <summary>
        /// The helper of type T that works for this document: made on first use, then the same
        /// one for every later call.
        /// </summary>
        public T GetWorker<T>() where T : class, new()
        {
            if (this._workers == null)
            {
                this._workers = new Dictionary<Type, object>();
            }
            object worker;
            if (!this._workers.TryGetValue(typeof(T), out worker))
            {
                worker = new T();
                this._workers[typeof(T)] = worker;
            }
            return (T)worker;
        }

        /// <summary>
        /// Records an error found in the document's data in the program's log, under logType
        /// (the kind of check that found it) and the document's file name.
        /// </summary>
        public void AddErr(string message, string logType)
        {
            Logger.Error("[" + logType + "] " + (this.FileName ?? this.Name) + ": " + message);
        }
    }
}
