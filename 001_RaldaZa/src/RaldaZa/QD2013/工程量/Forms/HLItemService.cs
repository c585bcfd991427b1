using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// Services over an item's consumption lines.
    /// </summary>
    public static class HLItemService
    {
        /// <summary>
        /// Gives the lines of the item's circuit steps (回路台阶) their change codes: this model keeps no circuit
        /// steps, so the item's lines stay as they are.
        /// </summary>
        public static void 更新回路台阶ChangeCode(XmItem item)
        {
        }
    }
}
