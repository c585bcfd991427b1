/*
 * Writes checked material prices back onto the project's items and marks the project modified only
 * when a price actually changed.
 */
using System.Collections.Generic;
using System.Globalization;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.CheckElementBusiness
{
    /// <summary>
    /// 材料检测的结果写入工程
    /// </summary>
    public class ClitemCheckResultCreator
    {
        /// <summary>
        /// apply 时每条材料取检测后的单价（CheckedPrice，不是数字时不变）；有材料单价改变时工程记为已修改
        /// </summary>
        public void Create(Document project, Dictionary<HLItem, ClitemConfig> list, bool apply)
        {
            if (list == null || !apply)
                return;
            bool changed = false;
            foreach (var pair in list)
            {
                double price;
                // Parsed with the current culture, so "1,5" reads as 1.5 under comma-decimal
                // locales; a null or non-numeric price leaves that item alone.
                if (!double.TryParse(pair.Value.CheckedPrice, NumberStyles.Float, CultureInfo.CurrentCulture, out price))
                    continue;
                // An equal price is not counted as a change, so re-applying the same results does
                // not set the dirty flag.
                if (pair.Key.DJ == price)
                    continue;
                pair.Key.DJ = price;
                changed = true;
            }
            if (changed && project != null)
                project.DirtyFlags.Dirty = true;
        }
    }
}
