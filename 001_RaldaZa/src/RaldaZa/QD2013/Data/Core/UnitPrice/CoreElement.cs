/*
 * Numbers the core kinds of labor, machinery and material items, and maps each kind to the single
 * character used as its category (LB).
 */
namespace RaldaZa.QD2013.Data.Core.UnitPrice
{
    /// <summary>
    /// 工料机的核心类别
    /// </summary>
    public enum CoreElement
    {
        人工 = 1,
        机械 = 2,
        材料 = 3,
        主材 = 4,
        半成品料 = 5,
        设备 = 6
    }

    /// <summary>
    /// 核心类别与工料机类别(LB)之间的转换
    /// </summary>
    public static class CoreDataConvertFacade
    {
        /// <summary>
        /// 核心类别的类别字: 人/机/材/主/半/设
        /// </summary>
        public static string GetLb(CoreElement element)
        {
            switch (element)
            {
                case CoreElement.人工: return "人";
                case CoreElement.机械: return "机";
                case CoreElement.主材: return "主";
                case CoreElement.半成品料: return "半";
                case CoreElement.设备: return "设";
                // Any value not listed above falls to 材, including 材料 itself and an undefined
                // number such as 0.
                default: return "材";
            }
        }
    }
}
