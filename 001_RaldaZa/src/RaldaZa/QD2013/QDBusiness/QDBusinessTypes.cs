/*
 * Types shared by the business layer: guideline editions, document and export kinds, and match and
 * total kinds. Some mirror same-named enums in RaldaZa.QD2013.PrjCalc but are separate types. It
 * also holds an exclusion interface and a price-edit mode.
 */
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// Members are declared newest first, but their values rise the other way, from 导则2017V0 (0) to
    /// 导则2024V2 (8), so value order is the reverse of declaration order.
    /// </summary>
    public enum DzBb
    {
        /// <summary>
        /// The Description, not the member name, gives the displayed label: 导则2024V2 shows as
        /// 2024V1.1 and 导则2017V6 as 2017V2.3.
        /// </summary>
        [Remark("闽建筑[2024]45号，自2024年11月11日开始施行")]
        [System.ComponentModel.Description("2024V1.1")]
        导则2024V2 = 8,
        [Remark("闽建价[2024]30号，自2024年9月1日开始施行")]
        [System.ComponentModel.Description("2024V1.0")]
        导则2024V1 = 7,
        [Remark("闽建价[2022]16号，自2022年7月1日开始施行")]
        [System.ComponentModel.Description("2017V2.3")]
        导则2017V6 = 6,
        [Remark("闽建价[2019]17号，自2019年8月1日开始施行")]
        [System.ComponentModel.Description("2017V2.2")]
        导则2017V5 = 5,
        [Remark("闽建价[2019]3号，配合闽建筑[2018]41号文关于加强建设工程主要材料和设备价格风险控制实施")]
        [System.ComponentModel.Description("2017V2.1")]
        导则2017V4 = 4,
        [Remark("闽建价[2018]23号，自2018年7月1日开始施行")]
        [System.ComponentModel.Description("2017V2.0")]
        导则2017V3 = 3,
        [Remark("闽建价[2018]20号，自2018年7月1日开始施行")]
        [System.ComponentModel.Description("2017V1.2")]
        导则2017V2 = 2,
        [Remark("闽建价[2017]64号，自2018年1月1日开始施行")]
        [System.ComponentModel.Description("2017V1.1")]
        导则2017V1 = 1,
        [Remark("闽建价[2017]21号，自2017年7月1日开始施行")]
        [System.ComponentModel.Description("2017V1.0")]
        导则2017V0 = 0,
    }

    public enum DzWdType
    {
        造价电子数据交换导则文件,
        业绩备案导则文件,
        工程量计算表,
    }

    /// <summary>
    /// Same members and values as RaldaZa.QD2013.PrjCalc.FindType, but a different type, so
    /// converting needs a cast.
    /// </summary>
    public enum FindType
    {
        flAuto,
        flMc,
        flBl,
    }

    /// <summary>
    /// Values follow declaration order from 投标报价 (0) to 承包人提供的主材表 (10); the export kinds from
    /// MainProject on start at 11.
    /// </summary>
    public enum FjDzType
    {
        投标报价,
        投标报价报表,
        投标报价报表pdf,
        预算造价,
        招标清单,
        招标清单报表,
        招标清单含定额,
        招标控制价,
        招标控制价报表,
        工程文件,
        承包人提供的主材表,
        // The export kinds the export commands and options name (FjdzExportOption,
        // BaseFjDzExportAction, 导出业绩备案导则, 导出为定额计价).
        MainProject,
        TBSub,
        GCLQD,
        ZbBa,
        业绩备案,
        导出为定额计价,
        导出为投标单位机械费组合法,
        导出为招标控制价机械费组合法,
        导出为投标单位工料机组合法,
        招标控制价工料机组合法,
        导出为建筑面积计算规范符合性说明表,
        导出为消耗量对比说明表,
        导出为清单指引L小工程表插图印章通行,
        导出为清单指引L_1反算数据表,
        导出为清单指引L小工程表,
        导出为清单指引L_1,
        导出为清单指引L独立费用,
        导出为解析确定,
        导出为单价工料机显示示例表,
    }

    /// <summary>
    /// Same name and the same values from 无 (0) to 材料来源 (9) as RaldaZa.QD2013.PrjCalc.HTotalMatch,
    /// which adds 指标, 合价 and 工程量 from 10; the two are distinct types.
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
    }

    /// <summary>
    /// Matches RaldaZa.QD2013.PrjCalc.HlTotalType from 无 (0) to 指标价 (11); that enum goes on with
    /// more members from 12, which have no counterpart here.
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
    }

    /// <summary>
    /// Two overloads of CheckExclusion; the second takes one more bool.
    /// </summary>
    public interface IRadioExclusion
    {
        void CheckExclusion(bool IsExec);
        void CheckExclusion(bool IsExec, bool IsShowOptionDig);
    }

    /// <summary>
    /// Mirrors RaldaZa.QD2013.PrjCalc.TotalType member for member (无 0, 主项 1, 子项 2), as a separate
    /// type.
    /// </summary>
    public enum TotalType
    {
        无,
        主项,
        子项,
    }

    /// <summary>
    /// ReplaceDj is 0 and is therefore the default mode.
    /// </summary>
    public enum UserModel
    {
        [System.ComponentModel.Description("替换单价")]
        ReplaceDj,
        [System.ComponentModel.Description("乘系数")]
        Multiplication,
    }
}
