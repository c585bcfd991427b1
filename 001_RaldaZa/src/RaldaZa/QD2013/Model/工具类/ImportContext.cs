/*
 * Holds process-wide settings read while importing a main materials and equipment table: the edit
 * mode, the tax mode and the material rows from the import file.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 编辑模式：计价模式下导入时更改的单价作为材料表的依据（见 XmZyclsbMatchHelper）
    /// </summary>
    public enum EditMode
    {
        /// <summary>
        /// 默认 is 0, so it is the value EditMode has until it is set.
        /// </summary>
        默认 = 0,
        计价模式 = 1,
    }

    /// <summary>
    /// 导入主材设备表时的上下文：编辑模式、计税方式，以及导入文件中的材料行（ClSbList，按 ID 与材料行的 MID 对应）
    /// </summary>
    public static class ImportContext
    {
        public static EditMode EditMode { get; set; }

        public static GcPayTaxMode PayTaxMode { get; set; }

        private static List<XElement> _clSbList = new List<XElement>();

        public static List<XElement> ClSbList
        {
            get { return _clSbList; }
            // Assigning null stores an empty list, so readers never see ClSbList as null.
            set { _clSbList = value ?? new List<XElement>(); }
        }
    }

    public static class Enums
    {
        /// <summary>
        /// 材料行的来源
        /// </summary>
        public enum InputSourceType
        {
            定额,
            计价材料,
            估算指标,
        }
    }
}
