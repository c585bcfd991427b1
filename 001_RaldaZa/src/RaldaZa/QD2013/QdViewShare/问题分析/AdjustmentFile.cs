using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    /// <summary>
    /// 费率取定调整文件: the file adjustments of the settings that bring a fee-rate adjustment and are
    /// not yet executed, as the NoFileAdjustment form tells them.
    /// </summary>
    public class AdjustmentFile
    {
        /// <summary> The adjustments waiting, one a line. </summary>
        public string HintText { get; private set; }

        /// <summary> 0 when one of them is executed by default (the form then offers 执行), else 1. </summary>
        public int AdjustType { get; private set; }

        public void CreateHintLabel(List<Dwgc> units)
        {
            List<WjtzXm> waiting = Waiting();
            HintText = string.Join("\r\n", waiting.Select(p => p.Name));
            AdjustType = waiting.Any(p => p.DefaultExec) ? 0 : 1;
        }

        internal static List<WjtzXm> Waiting()
        {
            return CSettings.AddinSetting.XGTZXMLB.Where(p => p.ProcessFileAdjustment != null && !p.IsExec).ToList();
        }
    }

    /// <summary>
    /// What the choice in the NoFileAdjustment form does to the project's units.
    /// </summary>
    public class AdjustHint
    {
        public AdjustHint(List<Dwgc> units, int isAdjust)
        {
            HintText = isAdjust == 1
                ? string.Format("执行费率取定调整文件，调整 {0} 个单位工程", units.Count)
                : "不执行费率取定调整文件";
        }

        public string HintText { get; private set; }
    }

    /// <summary>
    /// 不执行: the waiting fee-rate adjustments are turned down, so they are no longer offered.
    /// </summary>
    public class AdjustZero
    {
        private readonly List<Dwgc> _units;

        public AdjustZero(List<Dwgc> units)
        {
            _units = units;
        }

        public void EditZero2()
        {
            foreach (WjtzXm xm in AdjustmentFile.Waiting())
            {
                xm.ProcessFileAdjustment = null;
            }
        }
    }
}
