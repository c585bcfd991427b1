using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model.项目管理;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The project's property settings shown by the project-properties window (工程属性窗体): the
    /// unified fee rows and the unit rows, with the default rows each restores to. The workspace
    /// holds it in its Tag.
    /// </summary>
    public class PropertySettingsModel
    {
        /// <summary>
        /// 统一设置 rows.
        /// </summary>
        public List<UnifiedFeeType> UnifiedSetting { get; set; } = new List<UnifiedFeeType>();

        /// <summary>
        /// 单位设置 rows.
        /// </summary>
        public List<UnifiedFeeType> UnitSetting { get; set; } = new List<UnifiedFeeType>();

        /// <summary>
        /// The rows the unified setting restores to (those of ProjectJm).
        /// </summary>
        public List<UnifiedFeeType> UnifiedFeeToTyITemList { get; set; } = new List<UnifiedFeeType>();

        /// <summary>
        /// The rows the unit setting restores to (those of ProjectJm).
        /// </summary>
        public List<UnifiedFeeType> UnifiedFeeToUnitList { get; set; } = new List<UnifiedFeeType>();

        /// <summary>
        /// The unified total-price configuration is chosen (its row is then kind 11).
        /// </summary>
        public bool Rbtnzjconfig { get; set; }

        /// <summary>
        /// One row of a setting tree.
        /// </summary>
        public class UnifiedFeeType : ICloneable
        {
            public UnifiedFeeType()
            {
            }

            public UnifiedFeeType(CxEnumType.CostItemManageType costItemManageType)
            {
                CostItemManageType = costItemManageType;
                CostItemType = (int)costItemManageType;
            }

            public CxEnumType.CostItemManageType CostItemManageType { get; set; }

            public int CostItemType { get; set; }

            public ProjectTemplateType ProjectTemplate { get; set; }

            public string Name { get; set; }

            public object Clone()
            {
                return MemberwiseClone();
            }

            public override string ToString()
            {
                return CostItemType.ToString();
            }
        }
    }
}
