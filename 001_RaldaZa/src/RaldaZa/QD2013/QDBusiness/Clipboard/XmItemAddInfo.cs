/*
 * Serializable clipboard side data for project and fee items. XmItemAddInfo and FyItemAddInfo
 * inherit the document id and text serialization from AddInfoBase, while HdLogAddInfo is a
 * standalone holder of three item lists.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.Clipboard
{
    [Serializable]
    public class XmItemAddInfo : AddInfoBase
    {
        private HdLogInfo hdLogInfo;
        public HdLogInfo HdLogAddInfo
        {
            get { return hdLogInfo; }
            set { hdLogInfo = value; }
        }
    }
    [Serializable]
    public class HdLogAddInfo
    {
        /// <summary>
        /// Each list field starts null, so callers must assign a list before adding to it.
        /// </summary>
        private List<HdItem> hdItems;

        public List<HdItem> HdItems
        {
            get { return hdItems; }
            set { hdItems = value; }
        }
        private List<CspItem> cspItems;

        public List<CspItem> CspItems
        {
            get { return cspItems; }
            set { cspItems = value; }
        }
        private List<SoftWareItem> softWareItems;

        public List<SoftWareItem> SoftWareItems
        {
            get { return softWareItems; }
            set { softWareItems = value; }
        }
    }
    [Serializable]
    public class FyItemAddInfo: AddInfoBase
    {

    }
}
