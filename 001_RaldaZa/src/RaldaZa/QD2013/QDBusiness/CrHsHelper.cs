/*
 * Extends XmlConfigHelper for CrHsItem and keeps a string-keyed dictionary of CrHsItem, which
 * stays null until assigned.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    public class CrHsHelper : RaldaZa.QD2013.QDCommon.XmlConfigHelper<CrHsItem>
    {
        private Dictionary<string, CrHsItem> _year2XmColl;

    }
}
