/*
 * Defines the contracts used to work out a listing's components: a provider of the default feature
 * analyser, a calculator that turns parameter text plus listing code, name, unit, features and two
 * unit price thresholds into components, and one step of an analyser chain. The two selector and
 * composer interfaces have no members.
 */
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 提供清单特征分析器
    /// </summary>
    public interface IQdtzAnalyserProvider
    {
        QdtzAnalyser GetDefaultQdtzAnalyser();
    }

    /// <summary>
    /// 按定额专业的参数文本计算清单的部件
    /// </summary>
    public interface IQdCalculator
    {
        IList<QdComponent> Calculate(string text, string qdbh, string qdybh, string qdmc, string qddw, string qdtz,
            double unitPriceThreshold, double unitPriceThreshold2);

        /// <summary>
        /// Takes exactly the same inputs as Calculate, so a caller can switch between the two
        /// without gathering anything else.
        /// </summary>
        IList<QdComponent> Analyze(string text, string qdbh, string qdybh, string qdmc, string qddw, string qdtz,
            double unitPriceThreshold, double unitPriceThreshold2);
    }

    /// <summary>
    /// 部件分析链中的一环，返回 null 表示保持原列表
    /// </summary>
    public interface IQdAnalyser
    {
        IEnumerable<QdComponent> Analyze(string qdybh, List<QdComponent> components, Ration ration);
    }

    /// <summary>
    /// 清单选择
    /// </summary>
    public interface IQdSelector
    {
    }

    /// <summary>
    /// 清单组成
    /// </summary>
    public interface IQdComposer
    {
    }
}
