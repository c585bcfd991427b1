namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 元素类别: what a document or an item is in the price model (the order is the price model's: 项目 first).
    /// </summary>
    public enum elemType
    {
        项目,
        措施项目,
        规费项目,
        工料机项目,
        清单
    }

    /// <summary>
    /// 地区版本: the region whose pricing rules a document follows (其他: no region's own rule).
    /// </summary>
    public enum Architype
    {
        其他,
        湖北,
        青岛,
        辽宁,
        广西,
        广州,
        重庆
    }

    /// <summary>
    /// 计费程序: how a fee row's amount is reached.
    /// </summary>
    public enum FyProgramType
    {
        按计费基础,
        规费措施项目,
        指定系数相乘,
        指定系数相加
    }

    /// <summary>
    /// 未计价材料 (无价材料) handling of a document.
    /// </summary>
    public enum WljType
    {
        不使用,
        使用
    }
}
