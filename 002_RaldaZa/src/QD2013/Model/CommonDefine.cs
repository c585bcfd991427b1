/*
 * Shared enumerations for the budgeting model, most members tagged with a System.ComponentModel
 * Description that holds their display text. HsType lists conversion kinds and the add, delete,
 * replace and insert operations on resources; RondType lists price rounding rules.
 * StoreElementType, XmListType, ZpsClListType and ZcListType use power-of-two values; the other
 * enums count up from 0 or 1. IElementEnumerable pairs non-generic enumeration with a reported
 * EnumerableType. A member's number is its identity, so changing or reordering the numbers changes
 * any value already stored or compared elsewhere.
 */
using System;
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 对象枚举类型
    /// </summary>
    public interface IElementEnumerable
        : System.Collections.IEnumerable
    {
        /// <summary>
        /// Reports this collection's EnumerableType alongside the non-generic IEnumerable it also
        /// provides.
        /// </summary>
        EnumerableType GetEType();
    }

    /// <summary>
    /// 换算类型
    /// </summary>
    public enum HsType
    {
        /// <summary>
        /// 基本换算
        /// </summary>
        [Description("基本换算")]
        JbHs = 1,

        /// <summary>
        /// 定额叠加
        /// </summary>
        [Description("定额叠加")]
        DeDj = 2,

        /// <summary>
        /// 插入换算
        /// </summary>
        [Description("插入换算")]
        CrHs = 3,

        /// <summary>
        /// 肯定换算
        /// </summary>
        [Description("肯定换算")]
        KdHs = 4,

        /// <summary>
        /// 超高换算
        /// </summary>
        [Description("超高换算")]
        CgHs = 5,

        /// <summary>
        /// 砼换算
        /// </summary>
        [Description("砼换算")]
        TonHs = 6,

        /// <summary>
        /// 工日换算
        /// </summary>
        [Description("工日换算")]
        GrHs = 7,

        /// <summary>
        /// SdXs = 8 continues the explicit run that began with JbHs = 1. HsType has no member for
        /// 0, so default(HsType) matches no name here.
        /// </summary>
        [Description("手动修改含量属性")]
        SdXs = 8,

        /// <summary>
        /// AddHl, DeleteHl and ReplaceHl (9, 10, 11) work on materials in general; the add, delete,
        /// replace and insert members for each resource kind follow below.
        /// </summary>
        [Description("增加材料")]
        AddHl = 9,

        [Description("删除材料")]
        DeleteHl = 10,

        [Description("替换材料")]
        ReplaceHl = 11,

        /// <summary>
        /// AddRg, AddZc and AddJx take 12 to 14, the last explicit numbers in this enum.
        /// </summary>
        [Description("增加人工")]
        AddRg = 12,

        [Description("增加主材")]
        AddZc = 13,

        [Description("增加机械")]
        AddJx = 14,

        /// <summary>
        /// AddBcp has no initializer, so it takes the previous value plus one, which is 15. Each
        /// later member is one more than the one before it, so inserting a member here renumbers
        /// every member after it.
        /// </summary>
        [Description("增加半成品")]
        AddBcp,

        [Description("增加商品砼")]
        AddSpt,

        [Description("增加沥青砼")]
        AddLqt,

        [Description("增加设备")]
        AddSb,

        /// <summary>
        /// Counting on from AddBcp = 15, DeleteRg is 19 and DeleteSb is 25.
        /// </summary>
        [Description("删除人工")]
        DeleteRg,

        [Description("删除主材")]
        DeleteZc,

        [Description("删除机械")]
        DeleteJx,

        [Description("删除半成品")]
        DeleteBcp,

        [Description("删除商品砼")]
        DeleteSpt,

        [Description("删除沥青砼")]
        DeleteLqt,

        [Description("删除设备")]
        DeleteSb,

        /// <summary>
        /// ReplaceRg is 26 and ReplaceSb is 32.
        /// </summary>
        [Description("替换人工")]
        ReplaceRg,

        [Description("替换主材")]
        ReplaceZc,

        [Description("替换机械")]
        ReplaceJx,

        [Description("替换半成品")]
        ReplaceBcp,

        [Description("替换商品砼")]
        ReplaceSpt,

        [Description("替换沥青砼")]
        ReplaceLqt,

        [Description("替换设备")]
        ReplaceSb,

        /// <summary>
        /// InsertHl is 33 and InsertSb is 40.
        /// </summary>
        [Description("插入材料")]
        InsertHl,

        [Description("插入人工")]
        InsertRg,

        [Description("插入主材")]
        InsertZc,

        [Description("插入机械")]
        InsertJx,

        [Description("插入半成品")]
        InsertBcp,

        [Description("插入商品砼")]
        InsertSpt,

        [Description("插入沥青砼")]
        InsertLqt,

        [Description("插入设备")]
        InsertSb,

        /// <summary>
        /// MachineStagnated is 41, WzgTz is 42 and DxxsTz is 43, the largest value in HsType.
        /// </summary>
        [Description("机械停滞")]
        MachineStagnated,

        [Description("五支杆调整")]
        WzgTz,

        [Description("地形系数调整")]
        DxxsTz,
    }

    /// <summary>
    /// 价格小数保留规则
    /// </summary>
    public enum RondType
    {
        /// <summary>
        /// 原始方式
        /// </summary>
        [Description("原始方式")]
        Normal,

        /// <summary>
        /// 四舍五入，等于五时也舍去
        /// </summary>
        [Description("四舍五入，等于五时也舍去")]
        RoundAndFloorWhenEqualToFive,

        /// <summary>
        /// 向上取整
        /// </summary>
        [Description("向上取整")]
        Ceiling,

        /// <summary>
        /// 向下取整
        /// </summary>
        [Description("向下取整")]
        Floor,

        /// <summary>
        /// 四舍五入为整数 正常中国算法
        /// </summary>
        [Description("四舍五入为整数 正常中国算法")]
        RoundAwayFromZero,

        /// <summary>
        /// 银行家算法，四舍六入五取偶为整数
        /// </summary>
        [Description("四舍六入五取偶为整数")]
        Round,
    }

    /// <summary>
    /// 枚举，工程对象数据哈希表状态类型，是否已经计算过了
    /// </summary>
    public enum StoreElementType
    {
        /// <summary>
        /// None = 0 is the value of default(StoreElementType). The other members are separate bits
        /// (All 1, Sq 2, Kzj 4) and can be OR-ed, but the enum has no [Flags], so ToString prints
        /// Sq | Kzj as 6.
        /// </summary>
        [Description("")] None = 0,

        [Description("")]
        All = 1 << 0,

        /// <summary>
        /// 审前
        /// </summary>
        [Description("审前")]
        Sq = 1 << 1,

        /// <summary>
        /// 控制价
        /// </summary>
        [Description("控制价")]
        Kzj = 1 << 2,
    }

    /// <summary>
    /// 预算项目类型
    /// </summary>
    public enum XmElementType
    {
        /// <summary>
        /// None = 0 is the default value; the kinds 1 to 5 match the two-digit numbers in their doc
        /// comments.
        /// </summary>
        [Description("")] None = 0,

        /// <summary>
        /// 01 清单
        /// </summary>
        [Description("清单")]
        Qdx = 1,

        /// <summary>
        /// 02 定额
        /// </summary>
        [Description("定额")]
        Dex = 2,

        /// <summary>
        /// 03 分部小计行
        /// </summary>
        [Description("分部小计")]
        Fbxj = 3,

        /// <summary>
        /// 04 目录
        /// </summary>
        [Description("目录")]
        Catalog = 4,

        /// <summary>
        /// 05 辅助资源项目明细(辅助定额)
        /// </summary>
        [Description("辅助定额")]
        FzDex = 5,
    }

    /// <summary>
    /// 预算项目汇总类别
    /// </summary>
    public enum XmHzType
    {
        /// <summary>
        /// Only None has a Description attribute. GrHz, JxHz and ThTzHz have XML doc text only, so
        /// reading their DescriptionAttribute by reflection finds no attribute.
        /// </summary>
        [Description("")] None = 0,

        /// <summary>
        /// 汇总人工
        /// </summary>
        GrHz = 1,

        /// <summary>
        /// 汇总机械
        /// </summary>
        JxHz = 2,

        /// <summary>
        /// 土石方体积调整
        /// </summary>
        ThTzHz = 3,
    }

    /// <summary>
    /// 工程量清单列表分类
    /// </summary>
    [Flags]
    public enum XmListType
    {
        /// <summary>
        /// Each list is one bit: Fbfx 1, Cs 2, Lx 4, Yzgj 8. None = 0 means no list is selected,
        /// and Fbfx | Cs is 3.
        /// </summary>
        [Description("")] None = 0,

        /// <summary>
        /// 分部分项
        /// </summary>
        [Description("分部分项")] Fbfx = 1 << 0,

        /// <summary>
        /// 措施
        /// </summary>
        [Description("措施")] Cs = 1 << 1,

        /// <summary>
        /// 零星
        /// </summary>
        [Description("零星")] Lx = 1 << 2,

        /// <summary>
        /// 预制构件
        /// </summary>
        [Description("预制构件")] Yzgj = 1 << 3,
    }

    /// <summary>
    /// 预算，指代工程项目范围枚举
    /// </summary>
    public enum XmSelectionType
    {
        /// <summary>
        /// Values 0 to 4 follow the descriptions from the whole project through the single-item,
        /// unit and sub-item project down to the current bill item; CurXm = 5 is the current
        /// selection.
        /// </summary>
        [Description("整个工程")] Gc = 0,

        [Description("当前单项工程")] CurDx = 1,

        [Description("当前单位工程")] CurDw = 2,

        [Description("当前分项工程")] CurFx = 3,

        [Description("本清单项")] CurQd = 4,

        [Description("当前选择项目")] CurXm = 5,
    }

    /// <summary>
    /// Fs = 0 is the default. JFs (1) OR LFs (2) gives 3, which equals LjFs, even though Ljfs has
    /// no [Flags] attribute.
    /// </summary>
    public enum Ljfs
    {
        [Description("")] Fs = 0,
        [Description("价")] JFs = 1,
        [Description("量")] LFs = 2,
        [Description("量价")] LjFs = 3,
    }

    /// <summary>
    /// 预算，计价方式
    /// </summary>
    public enum XmZjfs
    {
        /// <summary>
        /// HjFs = 0 is default(XmZjfs).
        /// </summary>
        [Description("合价")]
        HjFs = 0,

        [Description("单价")]
        DjFs = 1,

        [Description("议价")]
        YjFs = 2,
    }

    // ReSharper disable once StyleCop.SA1649
    /// <summary>
    /// 辅助资源列表分类
    /// </summary>
    [Flags]
    public enum ZpsClListType
    {
        /// <summary>
        /// Zc 1 and Sb 2 are single bits; Zc | Sb is 3.
        /// </summary>
        [Description("")]
        None = 0,

        /// <summary>
        /// 装材
        /// </summary>
        [Description("装材")]
        Zc = 1 << 0,

        /// <summary>
        /// 设备
        /// </summary>
        [Description("设备")]
        Sb = 1 << 1,
    }

    /// <summary>
    /// 装材设备列表分类
    /// </summary>
    [Flags]
    public enum ZcListType
    {
        /// <summary>
        /// Uses the same numbers as ZpsClListType, but it is a separate type, so a value passes
        /// between the two only through an explicit cast.
        /// </summary>
        [Description("")] None = 0,

        [Description("装材")]
        Zc = 1 << 0,

        [Description("设备")]
        Sb = 1 << 1,
    }

    /// <summary>
    /// Every member has an explicit number, so stored values stay the same if the members are
    /// reordered.
    /// </summary>
    [Serializable]
    public enum MementoKind
    {
        Add = 0,
        Delete = 1,
        ChangedPostion = 2,
        ChangedPropValue = 3,
        Stream = 4,
    }
}
