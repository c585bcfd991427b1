/*
 * Holds the state of a disposable analysis helper: items and filtered collectors kept per element
 * type, two finders, a config, a name map, and lists of analysis items and pre-calculated items
 * that callers reach through properties.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Analyze
{
    public partial class QdAnalzeHelper : IDisposable
    {
        #region fields

        Dictionary<AnalzeElementType, QdAnalzeItem> elementItems = new Dictionary<AnalzeElementType, QdAnalzeItem>();
        private QdAnalzeFinder qdFinder = new QdAnalzeFinder();
        private AnalzeFinder finder = new AnalzeFinder();
        private List<QdAnalzeItem> analzeItems = new List<QdAnalzeItem>();
        private List<PrepareCalcedItem> prepareCalcedItems = new List<PrepareCalcedItem>();
        private AnalzeConfig config = new AnalzeConfig();

        /// <summary>
        /// Being keyed by element type, this map holds at most one collector per type; adding a
        /// second one for the same type throws.
        /// </summary>
        Dictionary<AnalzeElementType, FilteredElementCollector> collectors = new Dictionary<AnalzeElementType, FilteredElementCollector>();
        readonly Dictionary<string, string> nameMap = new Dictionary<string, string>();

        #endregion fields

        #region props

        public List<QdAnalzeItem> AnalzeItems
        {
            get { return analzeItems; }

            set { analzeItems = value; }
        }

        /// <summary>
        /// No setter, so the list reference stays fixed while callers can still add or remove its
        /// entries.
        /// </summary>
        public List<PrepareCalcedItem> PrepareCalcedItems
        {
            get { return prepareCalcedItems; }
        }

        #endregion props

        #region methods

        #region Conver PNumber To CNNumber

        /// <summary>
        /// Indexing by a digit's value gives its character, so CNumbers[7] is '7'.
        /// </summary>
        static readonly char[] CNumbers = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        #endregion

        #endregion methods
    }
}
