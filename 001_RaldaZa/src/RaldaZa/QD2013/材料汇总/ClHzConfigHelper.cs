using System.Linq;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// Prices of a material by its code, as the material summary of the active project holds them.
    /// </summary>
    public static class ClHzConfigHelper
    {
        /// <summary>
        /// The new price and the market price of the summary row of that code (0 and 0 when the
        /// active project holds none).
        /// </summary>
        public static void FindPrice(string code, out double price, out double marketPrice)
        {
            price = 0;
            marketPrice = 0;
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
                return;
            ClHzItem item = ClHzUtils.GetClhzList(workspace.Document).FirstOrDefault(p => p.材料编号 == code || p.BH == code);
            if (item == null)
                return;
            price = item.新价 != 0 ? item.新价 : item.DJ;
            marketPrice = item.市场价;
        }
    }
}
