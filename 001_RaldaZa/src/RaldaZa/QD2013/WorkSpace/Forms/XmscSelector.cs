/*
 * Plain settings holder with no behaviour: three check flags, a text value, a sort key and a
 * descending flag, all freely settable.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.QDBusiness;
using System.Runtime.Caching;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class XmscSelector
    {
        public bool FbfxChecked { get; set; }
        public bool DjcsChecked { get; set; }
        public bool TzChecked { get; set; }

        public string Zymc { get; set; }

        public string OrderBy { get; set; }
        public bool Descending { get; set; }
    }
}
