namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程量行的种类 (a consumption line is a 工料机 row: HLItem.GclType)
    /// </summary>
    public enum GclType
    {
        None,
        工料机,
        分部分项,
        双控指标,
        供货项,
        供货子目,
        工程量清单父行,
        定额,
        定额子目,
        消耗量子目,
        双控指标子目,
        计算规则清单,
        工程量清单项目,
        其他费用,
        其他费用_费率,
        其他费用_费率_规费_总规费_子目,
    }
}
