using System.Collections.Generic;
using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    public interface ISetCalcedFalse
    {
        /// <summary>
        /// A default argument is compiled into each call site from this declaration, so calls
        /// through the interface pass true unless told otherwise, and changing it needs callers
        /// rebuilt.
        /// </summary>
        void SetCalcedFalse(bool isEachXmItems=true);
    }

    public interface ISetCalcState
    {
        void InternalSetCalcState(bool calced);
        void SetCalcState(bool calced);
    }
    public interface IElement
    {
        int RemoveThis();
        /// <summary>
        /// kind is the MementoKind the created memento is recorded under.
        /// </summary>
        IMemento GenerateMemento(MementoKind kind);        

        /// <summary>
        /// The element object itself, which an undone step focuses.
        /// </summary>
        object Element { get; }

        /// <summary>
        /// The element's ident.
        /// </summary>
        long Ident { get; }

        /// <summary>
        /// The element's calculation formula as entered.
        /// </summary>
        string CompFormula { get; set; }
    }

    public interface IElementEnumerable : System.Collections.IEnumerable
    {
        EnumerableType GetEType();
    }

    /// <summary>
    /// An element that holds catalogs below it (GcCatalog).
    /// </summary>
    public interface IGcCatalogEnumerable
    {
        IGcCatalogList GetCatalogs();
    }    

    public interface ICanCalcItem
    {
        IDocument GetIDocument();
    }

    public interface IElementOrListBase
    {
        IDocument GetIDocument();
    }

    public interface IMbElement
    {
        string Ver { get; set; }
        string MBID { get; set; }
    }

    public interface IQfParam
    {
        string GetQfLb(string name);
        string GetDeBh();
    }

    public interface IXmCalcEx
    {
        bool NeedCalcKzj { get; set; }
        bool NeedCalcSq { get; set; }
    }

    /// <summary>
    /// None is 0 and therefore the default; the other kinds take 1 to 3 in order.
    /// </summary>
    public enum XmHzType
    {
        [System.ComponentModel.Description("")]
        None,
        GrHz,
        JxHz,
        ThTzHz,
        /// <summary>
        /// 按属性值汇总（XmHzPropName 指明人工、材料或机械项目）
        /// </summary>
        PropValue,
    }


    /// <summary>
    /// Bit flags: Fbfx | Cs = 3 selects both list kinds, and None = 0 selects none.
    /// </summary>
    [Flags]
    public enum XmListType : long
    {
        [System.ComponentModel.Description("")]
        None,
        [System.ComponentModel.Description("分部分项")]
        Fbfx=1 << 0,
        [System.ComponentModel.Description("措施")]
        Cs= 1<<1,
        [System.ComponentModel.Description("零星")]
        Lx = 1 << 2,
        [System.ComponentModel.Description("预制构件")]
        Yzgj = 1 << 3,
        // The kinds the lists, summaries and analyses name, each its own bit (long leaves room).
        All = 1L << 4,
        Jg = 1L << 5,
        NonCaDevice = 1L << 6,
        IsMain = 1L << 7,
        fxgc = 1L << 8,
        danwei = 1L << 9,
        Rg = 1L << 10,
        Cl = 1L << 11,
        Jx = 1L << 12,
        ClV = 1L << 13,
        PlCl = 1L << 14,
        De = 1L << 15,
        Fd = 1L << 16,
        Zb = 1L << 17,
        Xfz = 1L << 18,
        Tz = 1L << 19,
        RgJj = 1L << 20,
        JxJj = 1L << 21,
        SbJj = 1L << 22,
        ClJj = 1L << 23,
        ZlJj = 1L << 24,
        QtRg = 1L << 25,
        QtJx = 1L << 26,
        QtCl = 1L << 27,
        NotXmList = 1L << 28,
        // 合同暂估: the lists of provisional sums of the contract.
        HtZanGu = 1L << 29,
        // The previews of the centralized pricing (集中组价): bills, labour/material/machine lines, fee masking.
        Qd = 1L << 30,
        Rcj = 1L << 31,
        Py = 1L << 32,
        // The lists the bill filter (清单筛选) reads: the filter's own, bills, rations, the user's rations,
        // a custom template's and a document's bills.
        Filter = 1L << 33,
        清单 = 1L << 34,
        定额 = 1L << 35,
        自定义定额 = 1L << 36,
        CustomTempLate = 1L << 37,
        RaldazaWord = 1L << 38,
        // 人员工程: the labour and material lines under the bill items (人工费范围).
        Rygc = 1L << 39,

        // Where a bill item came from, as the bill check (清单检查) picks them: typed in, 工程量 from a
        // grouping (项目分组), 特征 from an adjustment.
        原始录入 = 1L << 39,
        BQ_XMFZ = 1L << 40,
        BQ_XMTZ_OR_ZJTZ = 1L << 41,
        新建项目 = 1L << 42,
        // The two halves the centralized pricing (集中组价) splits the bill items into.
        独立费 = 1L << 43,
        直接工程费 = 1L << 44,
    }

    /// <summary>
    /// Sb takes the next value after Zc, which is 2, so the two stay separate bits and Zc | Sb = 3.
    /// </summary>
    [Flags]
    public enum ZcListType
    {
        [System.ComponentModel.Description("")]
        None,
        [System.ComponentModel.Description("装材")]
        Zc=1<<0,
        [System.ComponentModel.Description("设备")]
        Sb,
        All = 1 << 2,
        SbOnly = 1 << 3,
        ZcOnly = 1 << 4,
    }

    /// <summary>
    /// Same bit layout as ZcListType: Zc = 1, Sb = 2.
    /// </summary>
    [Flags]
    public enum ZpsClListType
    {
        [System.ComponentModel.Description("")]
        None,
        [System.ComponentModel.Description("装材")]
        Zc = 1 << 0,
        [System.ComponentModel.Description("设备")]
        Sb,
        JjjClList = 1 << 2,
        定额及子目 = 1 << 3,
        材料机械 = 1 << 4,
    }

    public enum XmElementType
    {
        [System.ComponentModel.Description("")]
        None,
        [System.ComponentModel.Description("清单")]
        Qdx,
        [System.ComponentModel.Description("定额")]
        Dex,
        [System.ComponentModel.Description("分部小计")]
        Fbxj,
        [System.ComponentModel.Description("目录")]
        Catalog,
        [System.ComponentModel.Description("辅助定额")]
        FzDex,
        Cons = 6,
        ConstructFy = 7,
        ConstructXm = 8,
        DeMachine = 9,
        EngineeringTable = 10,
        ExpendXm = 11,
        ItemCategory = 12,
        Normal = 13,
        QdItem = 14,
        QdV = 15,
        RangeXm = 16,
        TyClXm = 17,
        TyJxXm = 18,
        TyRgXm = 19,
        ConstructHj = 20,
        其他费用 = 21,
    }

    /// <summary>
    /// There is no None member; Gc is 0, so a default value selects the whole project.
    /// </summary>
    public enum XmSelectionType
    {
        [System.ComponentModel.Description("整个工程")]
        Gc,
        [System.ComponentModel.Description("当前单项工程")]
        CurDx,
        [System.ComponentModel.Description("当前单位工程")]
        CurDw,
        [System.ComponentModel.Description("当前分项工程")]
        CurFx,
        [System.ComponentModel.Description("本清单项")]
        CurQd,
        [System.ComponentModel.Description("当前选择项目")]
        CurXm,
        Current = 6,
        Selected = 7,
        分项工程 = 8,
        单位工程 = 9,
        子目和独立项 = 10,
        当前项目 = 11,
        整个项目 = 12,

    }

    public enum XmElementSearchType
    {
        [System.ComponentModel.Description("")]
        None,
        [System.ComponentModel.Description("清单")]
        Qdx,
        [System.ComponentModel.Description("定额")]
        Dex,
        [System.ComponentModel.Description("清单和定额")]
        QdDex,
    }

    /// <summary>
    /// Fs is 0 with an empty description and is the default; the others select price, quantity, or
    /// both.
    /// </summary>
    public enum Ljfs
    {
        [System.ComponentModel.Description("")]
        Fs,
        [System.ComponentModel.Description("价")]
        JFs,
        [System.ComponentModel.Description("量")]
        LFs,
        [System.ComponentModel.Description("量价")]
        LjFs,
        glf = 4,
        qs = 5,
        qt = 6,
        rc = 7,
        rj = 8,
        rk = 9,
        swf = 10,
        ynj = 11,
    }

    /// <summary>
    /// NotTrans is 0, so a default value means no transfer took place.
    /// </summary>
    public enum TransAndResetKind
    {
        NotTrans,
        IsTransFrom17JjAndNotReset,
        IsTransFromXmlAndNotReset,
        IsTransAndResetted
    }

    public enum XmZjfs
    {
        [System.ComponentModel.Description("合价")]
        HjFs,
        [System.ComponentModel.Description("单价")]
        DjFs,
        [System.ComponentModel.Description("议价")]
        YjFs,        
    }

    /// <summary>
    /// Spans widen in declaration order, from InOneDay = 0 to All = 5.
    /// </summary>
    public enum ZjApplyRange
    {
        [System.ComponentModel.Description("一天内")]
        InOneDay,
        [System.ComponentModel.Description("一周内")]
        InOneWeek,
        [System.ComponentModel.Description("一月内")]
        InOneMonth,
        [System.ComponentModel.Description("半年内")]
        InHalfYear,
        [System.ComponentModel.Description("一年内")]
        InOneYear,
        [System.ComponentModel.Description("全部")]
        All,
    }

    public interface ITargetValue
    {
        double DestValue { get; set; }
        double GetValue();
        double GetDiffValue();
        double GetDiffValue(double curValue);

        /// <summary>
        /// 要求达到的目标值
        /// </summary>
        double TargetValue { get; }

        /// <summary>
        /// 调整总额
        /// </summary>
        double TotalAdjustZh { get; }

        /// <summary>
        /// 计算构成：0 一般计价方式，其他为特殊计价方式
        /// </summary>
        int CalculationBasis { get; }

        /// <summary>
        /// 调价页面的服务（状态存储）
        /// </summary>
        TargetValuePageServices PageServices { get; }

        /// <summary>
        /// 把调整项的对象调到新值并保存
        /// </summary>
        void AdjustValueAndSave(object dataObject, double newValue);

        /// <summary>
        /// 预测值的控制范围（下限 Key，上限 Value）；null 为不限制
        /// </summary>
        TargetValueRange GetAdjustControlRange(double baseValue, double total, out Dictionary<double, double> records);
    }

    /// <summary>
    /// 调价控制范围：下限 Key，上限 Value
    /// </summary>
    public class TargetValueRange
    {
        public double Key { get; set; }

        public double Value { get; set; }
    }

    /// <summary>
    /// 调价页面的服务
    /// </summary>
    public class TargetValuePageServices
    {
        public TargetValueStateStore StateStore { get; } = new TargetValueStateStore();
    }

    /// <summary>
    /// 调价页面的状态：当前工程的明细
    /// </summary>
    public class TargetValueStateStore
    {
        public object DocumentProjectDetail { get; set; }
    }

    public interface ICanAdjustElement : ITargetValueElement
    {
        object GetPropertyValue(string name);
        void AdjustValueTo(AdjustValueType type,double newValue);
        bool IsMathType(ElementMatchType type);
    }

    public interface ITargetValueAdjust
    {
        void AdjustTo(double destvalue);
    }

    public interface ITargetValueElement
    {
        double GetValue(AdjustValueType type);
        double GetBaseKzjValue(AdjustValueType type);
    }

    /// <summary>
    /// The new indexer hides IList's object indexer; code that holds the list as IList gets the
    /// object-typed one instead.
    /// </summary>
    public interface IElementList : IQList, System.Collections.IList
    {
        Element AddItem();
        /// <summary>
        /// TChild must derive from Element, so the created item can be returned both typed and as
        /// Element.
        /// </summary>
        TChild AddItem<TChild>() where TChild : Element;
        new Element this[int index]{ get; set; }
        Element FindElement(Func<Element,bool> func);
        EnumerableType GetEnumerableType();
        Element InsertItem(Element newitem, int idx,bool insertBefore);
        void ForEachElements<TElement>(Action<TElement> func, bool isRecursion) where TElement : Element;
        /// <summary>
        /// Turns the deleted mark of the element at index over: a deleted element stays in its
        /// list, marked, until an undo takes the mark off again.
        /// </summary>
        void MaskChanged(int index);
    }

    /// <summary>
    /// Hides the indexer once more, typed GcCatalog; through IElementList the same slots read as
    /// Element.
    /// </summary>
    public interface IGcCatalogList : IElementList, IQList
    {
        new GcCatalog this[int index]{ get; set; }

        /// <summary>
        /// 各汇总口径（键如 DalrenorGsFyList.GetTjKey()）下各专业的计算数据
        /// </summary>
        Dictionary<string, Dictionary<string, CalcDataDic>> AllBgDataDic { get; }
    }

    public interface IXmValue : IBaseValue
    {
        string MC { get; set; }
        string DW { get; set; }
        double SL { get; set; }
        double DJ { get; set; }
        double HJ { get; set; }
    }

    public interface IXmSpecislValue
    {
        double DJ_WithOutJx { get; set; }
        double DJ_OnlyJx { get; set; }
        double HJ_WithOutJx { get; set; }
        double HJ_OnlyJx { get; set; }
        void SetSpecialPropValue(string name, object value);
        void BeforeSetSpecialPropValue();
    }
}
