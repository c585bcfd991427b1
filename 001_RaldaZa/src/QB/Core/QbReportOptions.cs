/*
 * Collects the options for exporting and reporting Qb spreadsheets: export flags, opening-summary
 * settings given as coded strings and a price factor, input and output file names, and the
 * per-sheet layout values that the second constructor fills. Most export settings live in private
 * fields with default initializers and are exposed through properties carrying PropertyGrid
 * attributes. The layout values, the watermark text and the missing-item flag are auto-properties
 * without those attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace QB.Core
{
    /// <summary>
    /// Qb电子表格配置选项
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class QbReportOptions
    {
        /// <summary>
        /// 运用固定费率
        /// </summary>
        private bool m_UseRate = false;

        /// <summary>
        /// Plain wrapper over m_UseRate, which starts false; unlike the export flags below, it
        /// carries no display attributes.
        /// </summary>
        public bool UseRate
        {
            get { return m_UseRate; }
            set { m_UseRate = value; }
        }

        /// <summary>
        /// Auto-property with no initializer, so it is null until assigned.
        /// </summary>
        public string BidderAliases { get; set; }

        /// <summary>
        /// 是否忽略XMTZ中关于文本的分段符
        /// </summary>
        private bool m_IgnoreXmtzControlChars = false;

        [DescriptionAttribute("忽略文本中的XMTZ分段符")]
        [DefaultValueAttribute(typeof(bool), "False")]
        [CategoryAttribute("导出配置")]
        [DisplayName("忽略文本中的XMTZ分段符")]
        public bool IgnoreXmtzControlChars
        {
            get { return m_IgnoreXmtzControlChars; }
            set { m_IgnoreXmtzControlChars = value; }
        }


        /// <summary>
        /// 在导出招标文件时忽略分部分项的子目。
        /// </summary>
        private bool m_IgnoreCatalog = false;

        [DescriptionAttribute("在导出招标文件时忽略分部分项的子目")]
        [DefaultValueAttribute(typeof(bool), "False")]
        [CategoryAttribute("导出配置")]
        [DisplayName("忽略子目")]
        public bool IgnoreCatalog
        {
            get { return m_IgnoreCatalog; }
            set { m_IgnoreCatalog = value; }
        }

        /// <summary>
        /// 在导出时忽略排序
        /// </summary>
        private bool m_IgnoreOrder = false;

        [DescriptionAttribute("在导出时忽略排序")]
        [DefaultValueAttribute(typeof(bool), "False")]
        [CategoryAttribute("导出配置")]
        [DisplayName("忽略排序")]
        public bool IgnoreOrder
        {
            get { return m_IgnoreOrder; }
            set { m_IgnoreOrder = value; }
        }

        /// <summary>
        /// 招标文件开标一览表锁定安全文明施工
        /// </summary>
        private bool m_DocumentAqwmsgfOptionLock;

        /// <summary>
        /// The backing field has no initializer, so it starts false, like the other lock flag
        /// below.
        /// </summary>
        public bool DocumentAqwmsgfOptionLock
        {
            get { return m_DocumentAqwmsgfOptionLock; }
            set { m_DocumentAqwmsgfOptionLock = value; }
        }

        /// <summary>
        /// 开标一览表锁定安全文明
        /// </summary>
        private bool m_JjyjLockAqwmsgf;

        public bool JjyjLockAqwmsgf
        {
            get { return m_JjyjLockAqwmsgf; }
            set { m_JjyjLockAqwmsgf = value; }
        }


        /// <summary>
        /// 招标文件报价表隐藏费用
        /// </summary>
        private bool m_HiddenFX = false;

        [DescriptionAttribute("在导出招标书时隐藏分部分项及措施项目的费用")]
        [DefaultValueAttribute(typeof(bool), "False")]
        [CategoryAttribute("导出配置")]
        [DisplayName("隐藏费用")]
        public bool HiddenFX
        {
            get { return m_HiddenFX; }
            set { m_HiddenFX = value; }
        }


        /// <summary>
        /// 开标一览表隐藏差异系数
        /// </summary>
        private bool m_HiddenDifference = false;

        /// <summary>
        /// ShowDifference reads and writes m_HiddenDifference directly, so that field holds the
        /// show flag: true means the difference factor is shown.
        /// </summary>
        [DescriptionAttribute("开标一览表按上限价")]
        [DefaultValueAttribute(typeof(bool), "False")]
        [CategoryAttribute("导出配置")]
        [DisplayName("显示差异系数")]
        public bool ShowDifference
        {
            get { return m_HiddenDifference; }
            set { m_HiddenDifference = value; }
        }

        /// <summary>
        /// 开标一览表分部一表清单选择方式，0指控制价，1目标价
        /// </summary>
        private String m_Kzj = "0";

        /// <summary>
        /// Stored as a string with no validation, so any text, null included, is accepted; only "0"
        /// and "1" have a stated meaning.
        /// </summary>
        [DescriptionAttribute("开标一览表分部一表清单选择方式，0指控制价，1目标价")]
        [DefaultValueAttribute(typeof(String), "0")]
        [CategoryAttribute("开标一览表配置")]
        [DisplayName("开标一览表分部一表清单选择方式")]
        public String Kzj
        {
            get { return m_Kzj; }
            set { m_Kzj = value; }
        }

        /// <summary>
        /// 开标一览表注表内容，0指控制价，1目标价
        /// </summary>
        private String m_Mbj = "0";

        [DescriptionAttribute("开标一览表注表内容，0指控制价，1目标价")]
        [DefaultValueAttribute(typeof(String), "0")]
        [CategoryAttribute("开标一览表配置")]
        [DisplayName("开标一览表注表内容")]
        public String Mbj
        {
            get { return m_Mbj; }
            set { m_Mbj = value; }
        }

        /// <summary>
        /// 备考价
        /// </summary>
        private decimal m_Bkjzf = 0.784m;

        /// <summary>
        /// The m suffix keeps 0.784 exact as a decimal, and the DefaultValue attribute matches it,
        /// so a PropertyGrid shows it as unchanged until it is edited.
        /// </summary>
        [DescriptionAttribute("开标一览表备考价下浮系数")]
        [DefaultValueAttribute(typeof(decimal), "0.784")]
        [CategoryAttribute("开标一览表配置")]
        [DisplayName("开标一览表备考价下浮系数")]
        public decimal Bkjzf
        {
            get { return m_Bkjzf; }
            set { m_Bkjzf = value; }
        }


        /// <summary>
        /// 报标表格类型
        /// </summary>
        private string m_BBType = "1";

        /// <summary>
        /// Another coded string, starting at "1", with no check on what is assigned.
        /// </summary>
        [DefaultValueAttribute(typeof(string), "1")]
        [CategoryAttribute("导出配置")]
        [DisplayName("报标表格类型")]
        public string BBType
        {
            get { return m_BBType; }
            set { m_BBType = value; }
        }

        /// <summary>
        /// 是否需要导出定位信息
        /// </summary>
        private bool m_ExportLocateInfo = false;

        [DefaultValueAttribute(typeof(bool), "False")]
        [CategoryAttribute("导出配置")]
        [DisplayName("导出定位信息")]
        public bool ExportLocateInfo
        {
            get { return m_ExportLocateInfo; }
            set { m_ExportLocateInfo = value; }
        }

        /// <summary>
        /// 输入的文件
        /// </summary>
        private List<string> m_InputFiles;

        /// <summary>
        /// No initializer, so InputFiles is null until a list is assigned; the property hands out
        /// the stored list itself, so adding to it changes these options.
        /// </summary>
        [CategoryAttribute("导出配置")]
        [DisplayName("输入文件")]
        public List<string> InputFiles
        {
            get { return m_InputFiles; }
            set { m_InputFiles = value; }
        }

        /// <summary>
        /// 输出的文件
        /// </summary>
        private string m_OnputFile;

        /// <summary>
        /// m_OnputFile starts null, not as the empty string named in the DefaultValue attribute, so
        /// code reading OnputFile must allow for null.
        /// </summary>
        [DefaultValueAttribute(typeof(string), "")]
        [CategoryAttribute("导出配置")]
        [DisplayName("输出后文件名")]
        public string OnputFile
        {
            get { return m_OnputFile; }
            set { m_OnputFile = value; }
        }


        /// <summary>
        /// 引擎类型
        /// </summary>
        public string engineType { get; set; }

    
        /// <summary>
        /// Declaring the other constructor removes the implicit parameterless one, so this empty
        /// body keeps new QbReportOptions() working; every field keeps its initializer value.
        /// </summary>
        public QbReportOptions()
        {
        }

        /// <summary>
        /// The options of one report sheet of an evaluation, as the evaluations give them.
        /// </summary>
        public QbReportOptions(int order, int level, int decimalPlaces, string title, bool summary, int fixedColumns, bool showHeader, string companyName)
        {
            // Field initializers run before this body, so the export flags, Kzj, Mbj, Bkjzf,
            // BBType and StrModifyWatermark keep their defaults; only the eight layout values are
            // set here, and the remaining properties start at their language defaults.
            Order = order;
            Level = level;
            DecimalPlaces = decimalPlaces;
            Title = title;
            Summary = summary;
            FixedColumns = fixedColumns;
            ShowHeader = showHeader;
            CompanyName = companyName;
        }

        /// <summary>
        /// The layout values take whatever the caller passes, with no range checks on order, level,
        /// decimal places or fixed columns.
        /// </summary>
        public int Order { get; set; }
        public int Level { get; set; }
        public int DecimalPlaces { get; set; }
        public string Title { get; set; }
        public bool Summary { get; set; }
        public int FixedColumns { get; set; }
        public bool ShowHeader { get; set; }
        public string CompanyName { get; set; }

        /// <summary>Marks a cell every bid lacks like a cell one bid lacks (no watermark on it).</summary>
        public bool 标记统一缺少项 { get; set; }

        /// <summary>The text appended to a cell a bid changed.</summary>
        public string StrModifyWatermark { get; set; } = "(修改)";
    }
}
