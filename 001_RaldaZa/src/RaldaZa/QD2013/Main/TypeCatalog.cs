using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The type catalog (工程类型) of a document (AppWorkspace.SetBzzjState): which project types are
    /// shown, and the document's values after a change of them.
    /// </summary>
    public static class TypeCatalog
    {
        /// <summary>
        /// Shows or hides the project type's data in the document (DataPacket.HiddenTypes).
        /// </summary>
        public static void SetvisiableExprData(string typeInfo, Document document, bool visible)
        {
            if (visible)
            {
                document.DataPacket.HiddenTypes.Remove(typeInfo);
            }
            else
            {
                document.DataPacket.HiddenTypes.Add(typeInfo);
            }
        }

        /// <summary>
        /// The document waits for recalculation (DataPacket.RecalcData): its values are marked to be
        /// calculated again and the wait ends.
        /// </summary>
        public static void CalcData(Document document)
        {
            if (document.DataPacket.RecalcData != 0)
            {
                document.SetCalcedFalse();
                document.DataPacket.RecalcData = 0;
            }
        }

        /// <summary>
        /// After the type catalog changed, the document's values are marked to be calculated again.
        /// </summary>
        public static void SetTypeFxs2Values(Document document)
        {
            document.SetCalcedFalse();
        }
    }
}
