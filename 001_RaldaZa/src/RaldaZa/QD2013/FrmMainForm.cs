using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// What the program's main window keeps for the commands.
    /// </summary>
    public static class FrmMainForm
    {
        /// <summary>
        /// The conversion logs of the rations the last 工程量.重置定额编码 recoded, by ration (DBId), as they were before.
        /// </summary>
        public static readonly Dictionary<string, List<IMemento>> Hslogs = new Dictionary<string, List<IMemento>>();

        /// <summary>
        /// 程序所按的标准版本（重套机械按它决定是否替换换算后的机械）
        /// </summary>
        public static BbType BbType { get; set; } = BbType.通用标准;
    }
}
