using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.材料指引
{
    public static class GuideModelHelper
    {
        /// <summary>
        /// The guide group of an item: the item as parent and its child items (rations of a bill item) listed
        /// under it; with onlyDe, only the child items that are rations.
        /// </summary>
        public static GuideDataModel InitHln(XmItem xm, bool onlyDe)
        {
            var model = new GuideDataModel { Parent = xm, Text = xm.MC };
            model.DeList.AddRange(xm.XmItems.Where(x => !onlyDe || x.XmItems.Count == 0));
            return model;
        }
    }
}
