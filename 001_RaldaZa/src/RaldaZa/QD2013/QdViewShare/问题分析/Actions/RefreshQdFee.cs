using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// 刷新费用: the bill items of a project take their fees anew (and are marked for the next calculation).
    /// </summary>
    public static class RefreshQdFee
    {
        public static void Process(Document document, bool all, int from, int to, uint[] jzflTypes, bool withRations, bool withFees)
        {
            foreach (Dwgc dwgc in document.Dwgcs)
            {
                foreach (XmItem item in dwgc.XmItems)
                {
                    item.RealValue();
                    document.RecalculateCost(item);
                }
            }
        }
    }
}
