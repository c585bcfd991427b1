using System.Collections;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// Checks a table makes on the items it shows.
    /// </summary>
    public class ElementDataController
    {
        /// <summary>
        /// Whether the item's list of the name (e.g. LBZJ_qita, its other category materials) is empty; an item without
        /// such a list counts as empty.
        /// </summary>
        public bool FalseBkcCls(RaldaZa.QD2013.Model.XmItem xm, string listName)
        {
            var prop = xm == null ? null : xm.GetType().GetProperty(listName);
            ICollection list = prop == null ? null : prop.GetValue(xm, null) as ICollection;
            return list == null || list.Count == 0;
        }
    }
}
