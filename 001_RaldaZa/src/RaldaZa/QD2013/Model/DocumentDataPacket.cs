using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The calculation state of a document's data (Document.DataPacket).
    /// </summary>
    public class DocumentDataPacket
    {
        /// <summary>
        /// The level of recalculation the data waits for; 0 when none.
        /// </summary>
        public int RecalcData { get; set; }

        /// <summary>
        /// The project types whose data is hidden (TypeCatalog.SetvisiableExprData).
        /// </summary>
        public HashSet<string> HiddenTypes
        {
            get { return _hiddenTypes; }
        }

        private readonly HashSet<string> _hiddenTypes = new HashSet<string>();
    }
}
