/*
 * Holds one process-wide instance, created on first use of the type and reached through Intance;
 * its single flag starts true and can be changed at any time.
 */
namespace RaldaZa.QD2013.基础单价
{
    /// <summary>
    /// 清单计价的系统参数（本次运行内有效）
    /// </summary>
    public class QdSystemParameter
    {
        private static readonly QdSystemParameter _instance = new QdSystemParameter();

        public static QdSystemParameter Intance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 修改主材设备单价时是否给出提示选择窗口
        /// </summary>
        public bool IsUpdateMaterialGiveTipForm { get; set; } = true;
    }
}
