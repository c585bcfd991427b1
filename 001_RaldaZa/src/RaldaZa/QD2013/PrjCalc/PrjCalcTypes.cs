using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// Starts at 1, so default(AddType) = 0 matches no member.
    /// </summary>
    public enum AddType
    {
        All = 1,
        Je,
        Sl,
        /// <summary>
        /// 计入（InfoExtension.AddInfo/AddValue 的开关）
        /// </summary>
        atYes,
        /// <summary>
        /// 计入（CalcedInfo.AddOtherInfo：the flag of an item's kind Lx）
        /// </summary>
        Add,
    }

    /// <summary>
    /// What a calculation run covers, as ProjectCalctor decides it from the object it is given: the
    /// whole project (Xx), a top-level XmItem (Xm), an XmItem below another (Fx), a GcCatalog (Gc)
    /// or an XmList (List); anything but Xx is a partial calculation. None: an object the calculation does not cover
    /// (the run breaks off).
    /// </summary>
    public enum DocumentCalcTarget
    {
        Xx,
        Xm,
        Fx,
        Gc,
        List,
        None,
    }

    public enum FindType
    {
        flAuto,
        flMc,
        flBl,
    }

    /// <summary>
    /// QDBusiness declares a same-named enum without 指标, 合价 and 工程量. The two are distinct types, and 指标 (10)
    /// has no name there.
    /// </summary>
    public enum HTotalMatch
    {
        无,
        类别,
        类别2,
        类别3,
        编码,
        名称,
        单位,
        供应方式,
        主要材料,
        材料来源,
        指标,
        合价,
        工程量,
    }

    /// <summary>
    /// A same-named enum with the same members up to jsfy exists in QDBusiness; converting between them needs
    /// a cast.
    /// </summary>
    public enum HlTotalType
    {
        无,
        数量,
        市场价,
        基价,
        信息价,
        税前单价,
        税后单价,
        定额差价,
        信息差价,
        市场价差,
        单位材料,
        指标价,
        /// <summary>
        /// 直接费
        /// </summary>
        zjf,
        /// <summary>
        /// 计价费
        /// </summary>
        jsf,
        /// <summary>
        /// 汇总金额
        /// </summary>
        hzje,
        /// <summary>
        /// 汇总费用
        /// </summary>
        hzfy,
        /// <summary>
        /// 计算费用
        /// </summary>
        jsfy,
        直接计算,
        乘以系数后计算,
        除以系数,
    }

    /// <summary>
    /// A fee-table calculator of the project calculator: FyCxCalctor (the item and catalog fee tables) and
    /// GsFyCxCalctor (the summary tables).
    /// </summary>
    public interface IFyCxCalctor
    {
    }

    public interface IProjectCalctorHelper
    {
        void Calc(object element, CalcParams calcParams);
        FyTable CalcZhdjByXmItem(XmItem xmItem);
        void CalcHLxOfBcphj(Action<Action<HLItem>, bool, bool> loop);
        void ReLoadHltotalRuleFile();
        void DoCalcGsFyCx(Document doc, bool isFillBl = true);
        void DoCalcSQData(object element);
        void 数据准备();
    }

    /// <summary>
    /// The kinds of an info group, as flags: the callers test a group's kind with &amp; against the kind asked
    /// for, so All holds every kind and Null none.
    /// </summary>
    [Flags]
    public enum InfosGroupType
    {
        Null = 0,
        Fbfxxm = 1,
        Jscsxm = 2,
        Lxxm = 4,
        Zzcsxm = 8,
        Qtxm = 16,
        Zjhzxm = 32,
        All = Fbfxxm | Jscsxm | Lxxm | Zzcsxm | Qtxm | Zjhzxm,
    }

    /// <summary>
    /// The work ProjectCalcHelper sets up on a calculator (ProjectCalctor.CalcSpecial): the calculation of an element,
    /// the summary fee tables filled or calculated, the construction-plan (施组) fees.
    /// </summary>
    public enum CalcSpecialType
    {
        CalcHlOnlyXmRgf,
        CalcSpecialTypeCalcFyBl_1,
        CalcSpecialTypeCalcFyCx_1,
        CalcHlOnlyRGCLF,
    }

    public enum TotalType
    {
        无,
        主项,
        子项,
    }

    public enum VarJsType
    {
        无,
        节点计算后,
        造价汇总计算前,
        其它费用计算前,
        措施费用计算前,
        节点计算前,
        定额后,
    }

    /// <summary>
    /// Both out parameters must be assigned by every handler, including when the variable is not
    /// known. (The handler a VariableProc looks a variable up with.)
    /// </summary>
    public delegate void VariableProcHandler(string varname, out double value, out bool founded);
}
