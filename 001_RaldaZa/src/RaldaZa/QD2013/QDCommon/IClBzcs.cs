using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 材料的组成成分（标准材料参数）：XXJMaterial 按成分的单价×数量汇总基价与信息价
    /// </summary>
    public interface IClBzcs : IBaseReadClInfo
    {
        /// <summary>
        /// 单价
        /// </summary>
        double DJ { get; }

        /// <summary>
        /// 数量
        /// </summary>
        double SL { get; }

        /// <summary>
        /// 是否信息价材料
        /// </summary>
        bool IsXXJ();

        /// <summary>
        /// 单价类型："[含]" 或 "[不含]"（税）
        /// </summary>
        string GetDjlx();
    }
}
