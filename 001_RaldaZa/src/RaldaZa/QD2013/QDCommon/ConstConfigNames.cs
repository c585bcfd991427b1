/*
 * Collects fixed file, directory and extension names as const strings, so every reference uses the
 * same literal.
 */
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 配置文件及目录名称常量
    /// </summary>
    public static class ConstConfigNames
    {
        /// <summary>
        /// Const values are copied into each using assembly at compile time, so changing one needs
        /// those assemblies rebuilt.
        /// </summary>
        public const string SystemSettingFileName = "系统设置.xml";
        public const string InputSetFileName = "输入设置.xml";
        public const string AreaFileName = "Area.xml";
        public const string InfoAreaFileName = "InfoArea.xml";
        public const string ReportOptionsName = "打印选项.xml";
        public const string ReportSubScriptName = "默认下标.rtf";
        public const string ReportAcrportName = "acreport.ini";
        /// <summary>
        /// UserConfigIniName and SysConfigIniName hold the same text, so code that must tell them
        /// apart cannot do it by the file name alone.
        /// </summary>
        public const string UserConfigIniName = "系统设置.ini";
        public const string SysConfigIniName = "系统设置.ini";
        public const string AccountFileName = "AccountConfig.ini";
        public const string DZZJZBFileName = "GCZJZB.xml";
        public const string EmptyDZZJZBFileName = "EmptyGCZJZB.xml";
        public const string YJBAFileName = "YJBAConfig.ini";
        public const string DzReportConfigName = "DzReportConfig.xml";
        public const string ReportFieldName = "报表字段.xml";
        /// <summary>
        /// Directory names here contain no path separators.
        /// </summary>
        public const string SystemDataDirName = "系统数据";
        public const string ProjectFileDirName = "工程文件";
        public const string SystemPluginDirName = "插件";
        /// <summary>
        /// Contains a semicolon between two names, unlike the other directory names here.
        /// </summary>
        public const string SystemXmPluginDirName = "插件;项目扩展";
        public const string SystemInfoPriceDirName = "信息价";
        /// <summary>
        /// Each InfoPriceDirName_ suffix has a matching InfoPriceExtName_ suffix: PPJ, YLMM, JXTB
        /// and CKJ.
        /// </summary>
        public const string InfoPriceDirName_PPJ = "品牌价";
        public const string InfoPriceDirName_YLMM = "园林苗木";
        public const string InfoPriceDirName_JXTB = "机械台班";
        public const string InfoPriceDirName_CKJ = "运动场地合成材料面层参考价";
        /// <summary>
        /// Extensions include the leading dot, so they can be appended to a base name directly.
        /// </summary>
        public const string InfoPriceExtName = ".rcjj";
        public const string InfoPriceExtName_PPJ = ".cxppj";
        public const string InfoPriceExtName_YLMM = ".ylmm";
        public const string InfoPriceExtName_JXTB = ".jxtb";
        public const string InfoPriceExtName_CKJ = ".cxckj";
        public const string SystemWJTZDirName = "文件调整";
        public const string SystemReportDirName = "报表";
        public const string UserDirName = "用户";
        public const string GridSetDirName = "表格设置";
        public const string SystemZbDirName = "指标分析";
        public const string DzConfigDirName = "导则";
        public const string DalrenorDataDirName = "城建院";
    }
}
