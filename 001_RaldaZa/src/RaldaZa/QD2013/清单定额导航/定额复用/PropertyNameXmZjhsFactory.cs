using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.清单定额导航.定额复用
{
    /// <summary>
    /// The per-unit figures of a bill's rations.
    /// </summary>
    public static class PropertyNameXmZjhsFactory
    {
        /// <summary>
        /// Each ration code under the bill with its quantity per unit of the bill (ration quantity / bill quantity;
        /// 0 when the bill has no quantity). A code met twice keeps its first figure.
        /// </summary>
        public static Dictionary<string, double> GetAllDwfy(XmItem qd)
        {
            Dictionary<string, double> result = new Dictionary<string, double>();
            foreach (XmItem de in qd.XmItems.Cast<XmItem>().Where(p => !p.Deleted))
            {
                if (de.BH != null && !result.ContainsKey(de.BH))
                    result.Add(de.BH, qd.SL == 0 ? 0 : de.SL / qd.SL);
            }
            return result;
        }
    }
}
