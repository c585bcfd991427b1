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
        /// <summary>
        /// The four fee infos of a catalog's calculation, pushed in this order (ProjectCalctor.DoCalcGcCatalog):
        /// 综合单价, 措施, 措施 without profit, 其他.
        /// </summary>
        RaldaZa.QD2013.PrjCalc.InfoItem Info0 { get; }
        RaldaZa.QD2013.PrjCalc.InfoItem Info1 { get; }
        RaldaZa.QD2013.PrjCalc.InfoItem Info2 { get; }
        RaldaZa.QD2013.PrjCalc.InfoItem Info3 { get; }
        /// <summary>
        /// The combined unit-price fee table calculated for the catalog; null until one is set.
        /// </summary>
        FyTable ZhFyCalcedTable { get; set; }
        /// <summary>
        /// The other fee tables calculated for the catalog.
        /// </summary>
        List<FyTable> Fys { get; }
        /// <summary>
        /// Takes each row's amount (HJ) of the fee tables as the value named by the row's code (BL).
        /// </summary>
        void UpdateFromFyTables();
        /// <summary>
        /// The calculated values by name (建设工程造价数据 exports them as the catalog's costs).
        /// </summary>
        System.Collections.Generic.Dictionary<string, FyStatValue> 各项统计值 { get; }
        /// <summary>
        /// The values of the other fees (其它费) by name.
        /// </summary>
        System.Collections.Generic.Dictionary<string, FyStatValue> 各项其他统计值 { get; }
        /// <summary>
        /// The rows of the fee tables calculated for the catalog.
        /// </summary>
        List<FyItem> Items { get; }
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
        /// <summary>
        /// The group the variable panel (SysVarsPopForm) lists the value under; an empty group hides it there.
        /// </summary>
        string EditorGroup { get; }
        /// <summary>
        /// The name the variable panel shows and the key an expression names the value by.
        /// </summary>
        string ItemName { get; }
        string ItemKey { get; }
        bool Visible { get; }
        InfoItemOriginType GetInfoItemOriginType();
        InfoItemType GetInfoItemType();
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

    /// <summary>
    /// How an expression names a value: a fee [name], a project info [[name]], a constant ((name)) or a bare
    /// calculation parameter.
    /// </summary>
    public enum InfoItemType
    {
        Fy,
        Info,
        Const,
        CalcPara,
    }
}
