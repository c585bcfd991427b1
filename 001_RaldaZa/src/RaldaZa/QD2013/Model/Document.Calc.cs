using System;

namespace RaldaZa.QD2013.Model
{
    partial class Document
    {
        [NonSerialized]
        private DocumentCalcEngine _calcEngine;

        /// <summary>
        /// Runs value changes of this document one at a time (see ValuationElement.ExeActionBySafeCalc).
        /// </summary>
        public DocumentCalcEngine CalcEngine
        {
            get
            {
                if (this._calcEngine == null)
                {
                    this._calcEngine = new DocumentCalcEngine();
                }
                return this._calcEngine;
            }
        }

        private SystemParam _systemParam = new SystemParam();

        /// <summary>
        /// The calculation settings of this document, which its elements read as SystemParam.
        /// </summary>
        public SystemParam DocumentSystemParam
        {
            get { return this._systemParam ?? (this._systemParam = new SystemParam()); }
            set { this._systemParam = value; }
        }

        /// <summary>
        /// A new undo record of this document of the given kind. T names the record type the
        /// caller fills; for the abstract ElementMemento the document's property record
        /// (ElementPropSetMemento) is made.
        /// </summary>
        public T CreateMemento<T>(MementoKind kind) where T : ElementMemento
        {
            if (typeof(T).IsAbstract)
            {
                return (T)(ElementMemento)new ElementPropSetMemento(this, kind);
            }
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }
}
