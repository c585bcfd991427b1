using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Keys of the values a resource line submits (HLItem.Submit); a key that names a property of
    /// the line reads and writes that property.
    /// </summary>
    public static class SrDefine
    {
        public const string SR1_ZcJx = "SR1_ZcJx";
        public const string SR2_ZcHj = "SR2_ZcHj";
        public const string Sr_HslogExp = "HsLogExp";
    }

    /// <summary>
    /// Tokens, key characters and submitted-value keys of the resource lines.
    /// </summary>
    public static class SeDataConstant
    {
        /// <summary>
        /// Appended to an old-form quantity formula (调整系数).
        /// </summary>
        public const string OldSlTzxsToken = "^Tzxs#";
        /// <summary>
        /// Key characters in a line's SfType.
        /// </summary>
        public const char MustDoLookList = 'L';
        public const char Default = 'D';
        public const char StarItem = '*';

        public const string JzProSfType = "SfType";
        public const string Sr_HslogExp = SrDefine.Sr_HslogExp;
        public const string SR7_TzXs = "TZXS";
        public const string SR13_CxXmLb = "XMLB";
        public const string SR15_SCBQTZ = "SCBQTZ";
        public const string SR16_JeOptGclCnblQdy = "QdyCnbl";
        /// <summary>
        /// The lock of SR16_JeOptGclCnblQdy, which IsLockProperty reads.
        /// </summary>
        public const string Sr_QdyCnbl = SR16_JeOptGclCnblQdy + RaldaZaProns.LockSuf;
        public const string SR17_ZcLb = "LB";
        public const string SR26_LqClFxtzxs = "ExpTzxs";
    }

    /// <summary>
    /// Property names of the lines' locks; a lock is the value under name + LockSuf.
    /// </summary>
    public static class RaldaZaProns
    {
        public const string LockSuf = "_Lock";
        public const string LqClixs = "LqClixs";
        public const string ClFh = "ClFh";
        public const string ProJxtbzx = "Jxtbzx";
    }

    /// <summary>
    /// 材料类别 rules of the resource lines.
    /// </summary>
    public static class DwDefine
    {
        /// <summary>
        /// 单价修正方式: the surcharge is taken from the conversion factor.
        /// </summary>
        public const string DbxzXzkf = "Xzkf";

        /// <summary>
        /// Categories whose three-character codes are never remapped.
        /// </summary>
        public static readonly EnumMatType[] ModifyYbhEnum = { EnumMatType.SP };

        /// <summary>
        /// The category a 计价材料类别 stands for.
        /// </summary>
        public static readonly Dictionary<ClZcType, EnumMatType> BzclFlDict = new Dictionary<ClZcType, EnumMatType>
        {
            { ClZcType.Jx, EnumMatType.OLD_KXHCL },
            { ClZcType.Zc, EnumMatType.ZC },
        };
    }

    /// <summary>
    /// 换算标记 in a line's mark text (HLItem.GetHm).
    /// </summary>
    public static class HmMarks
    {
        /// <summary>
        /// 清单全码: the line takes no 降效 adjustment.
        /// </summary>
        public const string HM_QM = "QM";
    }
}
