/*
 * Holds the thresholds and display flags used when comparing major-material prices, with
 * PropertyGrid attributes for category, label and default value. Default hands out a fresh
 * instance whose four limit fields are seeded through DbUtils.GetDefaultParam when it is
 * constructed. SetOptions copies another instance's settings onto this one, so an edited copy can
 * be applied back to the object already in use.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using QB.Core.UIOption;
using QB.Main.Global;
using QB.Main.Modules;
using QB.Main.Modules.Domain;

namespace QB.Core
{
    /// <summary>
    /// 主要材料价格对比选项
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class MajorItemOptions
    {
        /// <summary>
        /// 获取默认选项对象
        /// </summary>
        public static MajorItemOptions Default
        {
            get
            {
                // A new object is built on every call, so the DbUtils lookups run again each time
                // and changes made to one returned instance never reach the next.
                return new MajorItemOptions();
            }
        }

        /// <summary>
        /// 设置选项
        /// </summary>
        /// <param name="mio">主要材料价格对比选项对象</param>
        public void SetOptions(MajorItemOptions mio)
        {
            // Copies field by field into the existing object, so references held elsewhere see the
            // new values; engineType is not copied and keeps its current value, and a null mio
            // throws NullReferenceException at this first line.
            this.ShowMode = mio.ShowMode;
            this.FBPL = mio.FBPL;
            this.FBPH = mio.FBPH;
            this.CSPL = mio.CSPL;
            this.CSPH = mio.CSPH;

            this.CompareByFx = mio.CompareByFx;
            this.ShowSatisfied = mio.ShowSatisfied;
            this.ShowUnsatisfied = mio.ShowUnsatisfied;
        }

        /// <summary>
        /// 主要材料比较模式
        /// </summary>
        [CategoryAttribute("主材模式")]
        [TypeConverter(typeof(MajorItemShowModeConverter))]
        [DescriptionAttribute("主要材料比较模式")]
        [DefaultValueAttribute(typeof(bool), "Material")]
        public MajorItemShowMode ShowMode { get; set; }

        /// <summary>
        /// The initial value is whatever DbUtils.GetDefaultParam returns for this key with 2.5m
        /// passed alongside; if that differs from the 2.5 in the DefaultValue attribute, a
        /// PropertyGrid shows it as changed.
        /// </summary>
        private decimal m_FBPL = DbUtils.GetDefaultParam("GCL_CL_FBCL_LIMIT_L", 2.5m);  // 量差比较系数_下限

        /// <summary>
        ///量差比较系数_下限 
        /// </summary>
        [Category("主材-分部")]
        [DisplayName("量差比较系数_下限")]
        [DefaultValueAttribute(typeof(decimal), "2.5")]
        [Description("施工图和审核的主要材料量差下限比较系数")]
        public decimal FBPL { get { return m_FBPL; } set { m_FBPL = value; } }

        /// <summary>
        /// Seeded the same way with its own key; lower and upper limits are separate settings, and
        /// nothing here keeps FBPL at or below FBPH.
        /// </summary>
        private decimal m_FBPH = DbUtils.GetDefaultParam("GCL_CL_FBCL_LIMIT_H", 2.5m); // 量差比较系数_上限

        /// <summary>
        /// 量差比较系数_上限 
        /// </summary>
        [Category("主材-分部")]
        [DisplayName("量差比较系数_上限")]
        [DefaultValueAttribute(typeof(decimal), "2.5")]
        [Description("施工图和审核的主要材料量差上限比较系数")]
        public decimal FBPH { get { return m_FBPH; } set { m_FBPH = value; } }

        /// <summary>
        /// Seeded the same way, with 10 passed alongside the key; CSPL and CSPH sit in the measures
        /// category while FBPL and FBPH sit in the sub-item category.
        /// </summary>
        private decimal m_CSPL = DbUtils.GetDefaultParam("GCL_CL_CS_LIMIT_L", 10);  // 主材费差比较系数_下限

        /// <summary>
        /// 主材费差比较系数_下限 
        /// </summary>
        [Category("主材-措施")]
        [DisplayName("主材费差比较系数_下限")]
        [DefaultValueAttribute(typeof(decimal), "10")]
        [Description("施工图和审核的主要材料量差下限比较系数")]
        public decimal CSPL { get { return m_CSPL; } set { m_CSPL = value; } }

        private decimal m_CSPH = DbUtils.GetDefaultParam("GCL_CL_CS_LIMIT_H", 10);  // 主材费差比较系数_上限

        /// <summary>
        /// 主材费差比较系数_上限 
        /// </summary>
        [Category("主材-措施")]
        [DisplayName("主材费差比较系数_上限")]
        [DefaultValueAttribute(typeof(decimal), "10")]
        [Description("施工图和审核的主要材料量差上限比较系数")]
        public decimal CSPH { get { return m_CSPH; } set { m_CSPH = value; } }
        /// <summary>
        /// 按1.20取费进行比较
        /// </summary>
        [DescriptionAttribute("是否按1.20取费进行比较")]
        [CategoryAttribute("主材-其他")]
        [DefaultValueAttribute(typeof(bool), "False")]
        [DisplayNameAttribute("按1.20取费进行比较")]
        public bool CompareByFx { get; set; }



        /// <summary>
        /// 满意标识
        /// </summary>
        [Category("主材-其他")]
        [TypeConverter(typeof(BooleanConverter))]
        [Description("主要材料汇总表是否标识满意的材料")]
        [DefaultValueAttribute(typeof(bool), "True")]
        [DisplayName("满意标识")]
        public bool ShowSatisfied { get; set; }

        /// <summary>
        /// 不满意标识
        /// </summary>
        [Category("主材-其他")]
        [TypeConverter(typeof(BooleanConverter))]
        [Description("主要材料汇总表是否标识不满意的材料")]
        [DefaultValueAttribute(typeof(bool), "True")]
        [DisplayName("不满意标识")]
        public bool ShowUnsatisfied { get; set; }


        /// <summary>
        /// 引擎类型
        /// </summary>
        public string engineType { get; set; }


    }
}
