/*
 * Interfaces for the computed cost figures of a budget file. FindCalcedValue returns a named value
 * as a double, and ToFindCalcedValue writes the value into a ref argument and returns a bool.
 * ICalcedInfo also lists IInfoItem entries and IInfoGroup groups, and each group yields its own
 * items. ScaleInfo takes a double factor. Each IInfoItem tags its Value with InfoItemOriginType
 * bits, from 汇总项 = 1 up to 概算汇总 = 32, with 无 = 0.
 */
using System.Collections.Generic;
using System.Collections;

namespace RaldaZa.QD2013.Model
{
    [System.Flags]
    public enum InfoItemOriginType {
        无=0,
        汇总项=1<<0,
        综合单价=1<<1,
        措施费=1<<2,
        其它费=1<<3,
        造价汇总=1<<4,
        概算汇总=1<<5,
    }

    /// <summary>
    /// 工程信息组 （费用信息(土建工程费、电气工程费、安装工程费， 直接费、企业管理费、利润、规费、税金）
    /// </summary>
    public interface IInfoGroup : IInfoBase
    {
        IEnumerable<IInfoItem> GetInfoItems();
    }

    public interface IInfoBase
    {
        string Name { get; }
    }

    /// <summary>
    /// 是用于算价的接口，为了显示 费用信息/费用指标报表 （人工费、材料费、措施费、价差、增值税等 ）
    /// </summary>
    public interface IInfoItem : IInfoBase
    {
        InfoItemOriginType Origin { get; }
        string Caption { get; }
        double Value { get; }
    }

    /// <summary>
    /// 用于事后计算的内容，主要用于一些综合费用的计算（如人工费，材料费，管理费，利润等）
    /// 是一个预算文件在计算数据后得到的数据
    /// </summary>
    public interface ICalcedInfo
    {
        void ScaleInfo(double aXs);

        double FindCalcedValue(string name);

        bool ToFindCalcedValue(string name, ref double value);

        IEnumerable<IInfoItem> GetInfoItems();

        IEnumerable<IInfoGroup> GetGroups();
    }
}
