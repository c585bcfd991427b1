/*
 * Two classes with public fields and no behaviour. The first bundles two switches, a tax mode, a
 * QdItem, two text values, two finders and a report object. The second, the type of that report
 * field, holds five string fields.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.QDBusiness.组价
{
    public class FixMainRationAndZyClParam
    {
        public bool IsAutoMatchZcSb;

        public bool FixQdTzKeyWordMatch;

        public GcPayTaxMode PayTaxMode;

        public XmItem QdItem;

        public string ZjTz;

        public IDwFinder Finder;

        public NewDwGljFinder NewFinder;

        public string QdTz;

        public FixMainRationAndZyClReoprtResult Report;
    }

    public class FixMainRationAndZyClReoprtResult
    {
        public string KeyWordOfQdItem;

        public string KeyWordOfZjQdInfo;

        public string MainRationInfo;

        public string MainHlItemInfo;

        public string ZcSbItemInfo;
    }
}
