using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// Brings converted rations into a project: each item of the project's unit project with the number of a brought
    /// item takes its choice and its values anew.
    /// </summary>
    public static class ConvertUtils
    {
        public static void RationConvert(Document document, ConvertData data)
        {
            if (data == null || data.ChapterInfo == null || data.RationData == null)
                return;
            foreach (XmItem brought in data.RationData.Data)
            {
                XmItem item = data.ChapterInfo.XmItems.FirstOrDefault(p => p.xmbh == brought.xmbh);
                if (item == null)
                    continue;
                item.IsSelected = brought.IsSelected;
                document.RecalculateCost(item);
            }
        }
    }
}
