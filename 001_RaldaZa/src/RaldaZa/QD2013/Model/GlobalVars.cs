/*
 * Process-wide fee settings reached through one static instance: a flag for the 2017 fee rules and
 * a shared rate lookup. The lookup returns the first item in the assigned rate table whose Chinese
 * name and fee category both match exactly. It returns null when no table or item list is set, or
 * when nothing matches.
 */
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 取费的全局设置：是否按 2017 费用定额（ZF2017）取费，及共用的费率查询
    /// </summary>
    public class GlobalVars
    {
        public static GlobalVars Instance { get; } = new GlobalVars();

        /// <summary>
        /// 按 2017 费用定额：取费类别可对上相近的编号（见 FlTable.GetFyItemByQflb）；默认不按
        /// </summary>
        public bool ZF2017 { get; set; }

        public CommonQueryer CommonQueryer { get; } = new CommonQueryer();
    }

    /// <summary>
    /// 共用的费率查询：在 FlTable（共用的费率表，没有时查不到）中按中文名与取费类别找费率项
    /// </summary>
    public class CommonQueryer
    {
        public FlTable FlTable { get; set; }

        public FlItem GetFlItemByName(string name, string qflb)
        {
            if (FlTable == null || FlTable.FlItems == null)
                return null;
            return FlTable.FlItems.FirstOrDefault(p => p.Zwmc == name && p.QFLB == qflb);
        }

        /// <summary>
        /// 取费类别由 param 按名称给出
        /// </summary>
        public FlItem GetFlItemByName(string name, IQfParam param)
        {
            return GetFlItemByName(name, param == null ? null : param.GetQfLb(name));
        }
    }
}
