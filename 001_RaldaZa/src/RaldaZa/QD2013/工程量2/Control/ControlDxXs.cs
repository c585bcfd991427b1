using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.地形系数;

namespace RaldaZa.QD2013.工程量2.Control
{
    /// <summary>
    /// 地形系数: the terrain-coefficient rows of a set of items.
    /// </summary>
    public static class ControlDxXs
    {
        /// <summary>
        /// One row for each item, numbered in the list's order and named after the item.
        /// </summary>
        public static DxXsList UpdateDxXsList(List<XmItem> xmList)
        {
            var list = new DxXsList();
            if (xmList == null)
                return list;
            int xh = 0;
            foreach (XmItem item in xmList)
            {
                xh++;
                list.Add(new DxXsItem { XH = xh.ToString(), XMMC = item.MC });
            }
            return list;
        }
    }
}
