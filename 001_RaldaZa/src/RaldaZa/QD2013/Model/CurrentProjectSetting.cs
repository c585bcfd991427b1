using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 当前工程的设置（Global.CurrentProject）：OK 为其他专业的取费设置
    /// </summary>
    public class CurrentProjectSetting
    {
        public QtSpecialtySetting OK { get; } = new QtSpecialtySetting();

        /// <summary>
        /// 当前工程开启的模式；自由模式 takes the free-mode template when a project is created
        /// (NewDocumentAction).
        /// </summary>
        public 模式 开启的模式 { get; set; }
    }

    /// <summary>
    /// 工程的模式：默认模式 or 自由模式
    /// </summary>
    public enum 模式
    {
        默认模式,
        自由模式,
        建筑与装饰,
    }

    /// <summary>
    /// 其他专业（电气、给排水、通风空调等）各自的费率
    /// </summary>
    public class QtSpecialtySetting
    {
        public List<QtSpecialtyFl> QtList { get; } = new List<QtSpecialtyFl>();
    }

    /// <summary>
    /// 一个专业的费率；ChangeFeeRateByFlmc 为按费率名称同步（FlItem.SynQtSpecialtyFl）改写费率时关着
    /// </summary>
    public class QtSpecialtyFl
    {
        public string Name { get; set; }
        public double FeeRate { get; set; }
        public bool ChangeFeeRateByFlmc { get; set; } = true;
    }
}
