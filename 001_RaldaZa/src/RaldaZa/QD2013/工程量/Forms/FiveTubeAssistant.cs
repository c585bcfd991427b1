using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// Sets the 五支杆 classification of bill and ration items (五支杆窗体's 设置).
    /// </summary>
    public static class FiveTubeAssistant
    {
        /// <summary>
        /// Marks the chosen items as classified with the rate; the other items of the list lose their mark and
        /// rate. The project keeps the rate and whether it classifies automatically.
        /// </summary>
        public static void 设置五支杆分类(List<XmItem> xmItems, FbfxList fbfxList, bool isAuto, float rate)
        {
            foreach (XmItem item in fbfxList)
            {
                if (xmItems.Contains(item))
                    continue;
                item.设置五支杆分类 = false;
                item.FivePoleFl = 0;
            }
            foreach (XmItem item in xmItems)
            {
                item.设置五支杆分类 = true;
                item.FivePoleFl = rate;
            }
            Document document = fbfxList.Catalog.CalCatalog;
            if (document != null)
            {
                document.FivePoleFl = rate;
                document.IsAutoFivePoleFl = isAuto;
            }
        }

        /// <summary>
        /// With automatic classification on, the rations under the chosen items whose code lies in the
        /// 五支杆 code range are marked as well, with their bill's rate.
        /// </summary>
        public static void 执行自动分类(List<XmItem> xmItems, bool isAuto)
        {
            if (!isAuto)
                return;
            foreach (XmItem item in xmItems)
            {
                if (item.XmItems == null)
                    continue;
                foreach (XmItem child in item.XmItems)
                {
                    if (child.设置五支杆分类 || !FivePoleAdjustHelper.IsMatch(child.BH))
                        continue;
                    child.设置五支杆分类 = true;
                    child.FivePoleFl = item.FivePoleFl;
                }
            }
        }
    }
}
