using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public interface ICalcedInfo
    {
        void ScaleInfo(double aXs);
        double FindCalcedValue(string name);
        /// <summary>
        /// ref makes the caller assign value before the call, unlike FindCalcedValue, which returns
        /// the number directly.
        /// </summary>
        bool ToFindCalcedValue(string name, ref double value);
        IEnumerable<IInfoItem> GetInfoItems();
        IEnumerable<IInfoGroup> GetGroups();
        /// <summary>
        /// 审核工程量合价: the audited quantity total of the items (GcCatalog.SetSHJGCLHJ).
        /// </summary>
        double SHJGCLHJ { get; set; }
    }

    public interface IInfoBase
    {
        string Name { get; }
    }

    public interface IInfoGroup : IInfoBase
    {
        IEnumerable<IInfoItem> GetInfoItems();
    }

    public interface IInfoItem : IInfoBase
    {
        InfoItemOriginType Origin { get; }
        string Caption { get; }
        double Value { get; }
    }

    /// <summary>
    /// Bit flags with 无 = 0: 汇总项 | 综合单价 = 3 combines two origins.
    /// </summary>
    [Flags]
    public enum InfoItemOriginType
    {
        无 = 0,
        汇总项 = 1 << 0,
        综合单价 = 1 << 1,
        措施费 = 1 << 2,
        其它费 = 1 << 3,
        造价汇总 = 1 << 4,
        概算汇总 = 1 << 5,
        IsDefault = 1 << 6,
        Sje = 1 << 7,
        Zte = 1 << 8,
        清单 = 1 << 9,
    }
}
