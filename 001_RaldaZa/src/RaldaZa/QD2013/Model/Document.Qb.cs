using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    partial class Document
    {
        private readonly Dictionary<string, object> _docData = new Dictionary<string, object>();

        /// <summary>
        /// Can the bid check work on the project: it holds a unit project.
        /// </summary>
        public bool CanUse()
        {
            return Dwgc != null;
        }

        /// <summary>
        /// A value the bid check keeps with the open project under its key (KzjFileInAll,
        /// EvaluateByEntities, DelayedEnding…); null when none is kept. Not saved with the file.
        /// </summary>
        public object GetDocumentData(string key)
        {
            object value;
            return _docData.TryGetValue(key, out value) ? value : null;
        }

        public void SaveDocData(string key, object value)
        {
            _docData[key] = value;
        }
    }
}
