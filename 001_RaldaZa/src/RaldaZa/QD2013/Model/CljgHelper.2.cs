/*
 * Looks up the default entries in the two file lists of the GcClTable held in _item and returns
 * their names, or an empty string when no entry is marked default.
 */
using RaldaZa.Win2010.Model;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    public class CljgHelper
    {
        Document _doc;
        GcClTable _item;

        public string GetDefaultXxjMc
        {
            get
            {
                // If several items are flagged default, FirstOrDefault takes the first; it yields
                // null when none are.
                XxjFileItem item = this._item.XxjFileItems.Where(o => o.IsDefault == true).FirstOrDefault();
                return item == null ? "" : item.Name;
            }
        }

        public string GetDefaultJxtbMc
        {
            get
            {
                JxtbFileItem item = this._item.JxtbFileItems.Where(o => o.IsDefault == true).FirstOrDefault();
                return item == null ? "" : item.Name;
            }
        }
    }
}
