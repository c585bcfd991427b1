/*
 * Carries the settings for the major-material summary comparison: a compare mode, quantity and
 * cost difference limits, an audit-reduction limit, and flags for marking satisfied and
 * unsatisfied materials and for a two-character leading code. Every value is a plain
 * auto-property, so Default yields an instance at the language defaults, and SetOptions is how an
 * edited copy is applied onto an existing one.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QB.Core
{
    /// <summary>
    /// 主要材料选项
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class MajorMaterialOptions
    {
        /// <summary>
        /// 获取默认选项对象
        /// </summary>
        public static MajorMaterialOptions Default
        {
            get
            {
                // No property has an initializer, so this instance starts with the decimals at 0,
                // the flags false, Ident and engineType null and CompareMode at the enum's zero
                // value, not at the numbers in the DefaultValue attributes; those attributes only
                // guide a PropertyGrid's changed-value display and Reset.
                return new MajorMaterialOptions();
            }
        }

        /// <summary>
        /// 主要材料比较模式
        /// </summary>
        [CategoryAttribute("主材模式")]
        [DescriptionAttribute("主要材料比较模式")]
        public MajorMaterialCompareMode CompareMode { get; set; }

        /// <summary>
        /// 量差比较系数_下限 
        /// </summary>
        [Category("主材-量差")]
        [DisplayName("量差比较系数_下限")]
        [DefaultValueAttribute(typeof(decimal), "2.5")]
        [Description("施工图和审核的主要材料量差下限比较系数")]
        public decimal MMPL { get; set; }

        /// <summary>
        /// 量差比较系数_上限 
        /// </summary>
        [Category("主材-量差")]
        [DisplayName("量差比较系数_上限")]
        [DefaultValueAttribute(typeof(decimal), "2.5")]
        [Description("施工图和审核的主要材料量差上限比较系数")]
        public decimal MMUL { get; set; }

        /// <summary>
        /// 主材费差比较系数_下限 
        /// </summary>
        [Category("主材-费差")]
        [DisplayName("主材费差比较系数_下限")]
        [DefaultValueAttribute(typeof(decimal), "10")]
        [Description("施工图和审核的主要材料量差下限比较系数")]
        public decimal IMPL { get; set; }

        /// <summary>
        /// 主材费差比较系数_上限 
        /// </summary>
        [Category("主材-费差")]
        [DisplayName("主材费差比较系数_上限")]
        [DefaultValueAttribute(typeof(decimal), "10")]
        [Description("施工图和审核的主要材料量差上限比较系数")]
        public decimal SLUL { get; set; }

        /// <summary>
        /// 审减-上限 
        /// </summary>
        [Category("主材-审减")]
        [DisplayName("审减-上限")]
        [DefaultValueAttribute(typeof(decimal), "90")]
        [Description("施工图和审核的主要材料审减比较系数")]
        public decimal SLPL { get; set; }

        /// <summary>
        /// 满意标识
        /// </summary>
        [Category("主材-其他")]
        [TypeConverter(typeof(BooleanConverter))]
        [Description("主要材料汇总表是否标识满意的材料")]
        [DefaultValueAttribute(typeof(bool), "True")]
        [DisplayName("满意标识")]
        public bool Satisfied { get; set; }

        /// <summary>
        /// 不满意标识
        /// </summary>
        [Category("主材-其他")]
        [TypeConverter(typeof(BooleanConverter))]
        [Description("主要材料汇总表是否标识不满意的材料")]
        [DefaultValueAttribute(typeof(bool), "True")]
        [DisplayName("不满意标识")]
        public bool Unsatisfied { get; set; }

        /// <summary>
        /// 忽略其前导汉字代码
        /// </summary>
        [Category("主材-其他")]
        [TypeConverter(typeof(BooleanConverter))]
        [Description("主要材料汇总表是否忽略材料前导汉字")]
        [DefaultValueAttribute(typeof(bool), "True")]
        [DisplayName("忽略其前导汉字代码")]
        public bool IgnoreIdent { get; set; }

        /// <summary>
        /// 代码前导
        /// </summary>
        [Category("主材-其他")]
        [DescriptionAttribute("主要材料汇总表不满意材料前导汉字(2个)")]
        [DefaultValueAttribute(typeof(string), "")]
        [DisplayName("不满意材料前导汉字")]
        public string Ident { get; set; }

        /// <summary>
        /// 引擎类型
        /// </summary>
        public string engineType { get; set; }

        /// <summary>
        /// 设置选项
        /// </summary>
        /// <param name="mmo">主要材料选项对象</param>
        public void SetOptions(MajorMaterialOptions mmo)
        {
            // Overwrites every setting except engineType, which keeps its current value; a null
            // mmo throws NullReferenceException here.
            this.CompareMode = mmo.CompareMode;
            this.MMPL = mmo.MMPL;
            this.MMUL = mmo.MMUL;
            this.IMPL = mmo.IMPL;
            this.SLUL = mmo.SLUL;
            // The five limits are copied as given, with no range or order check, so a lower limit
            // above its upper one passes straight through.
            this.SLPL = mmo.SLPL;

            this.Satisfied = mmo.Satisfied;
            this.Unsatisfied = mmo.Unsatisfied;
            this.IgnoreIdent = mmo.IgnoreIdent;
            // Ident is copied by reference, which is harmless because strings are immutable; it
            // may be null when the source never had it set.
            this.Ident = mmo.Ident;
        }
    }
}
