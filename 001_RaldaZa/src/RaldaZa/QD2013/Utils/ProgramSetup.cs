/*
 * Two process-wide singletons share one ContextSettingInfo, since RaldaZaBasicProgramSetup
 * forwards to ProgramSetup's instance. ContextSettingInfo finds the SystemData folder under the
 * startup directory and opens Parameter.ini there on first use. The chain CxglSetting →
 * GcmxSetting → GcbdbmSetting leads to a CodingRule. Each CodingRule lookup goes back through the
 * ProgramSetup singleton to that same ini file.
 */
using System.IO;
using RaldaZa.Framework.Core.Inifile;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Utils
{
    /// <summary>
    /// 程序的运行设置（系统数据目录、参数文件、企业定制方式等），全程序一份
    /// </summary>
    public class ProgramSetup
    {
        /// <summary>
        /// Created once when the type initializes, so every GetInstance call returns the same
        /// object.
        /// </summary>
        private static readonly ProgramSetup _instance = new ProgramSetup();

        public static ProgramSetup GetInstance()
        {
            return _instance;
        }

        public ContextSettingInfo ContextSettingInfo { get; } = new ContextSettingInfo();
    }

    /// <summary>
    /// 程序的基础设置：运行设置与清单编码规则等
    /// </summary>
    public class RaldaZaBasicProgramSetup
    {
        private static readonly RaldaZaBasicProgramSetup _instance = new RaldaZaBasicProgramSetup();

        public static RaldaZaBasicProgramSetup GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// 与 ProgramSetup 同一份运行设置
        /// </summary>
        public ContextSettingInfo ContextSettingInfo
        {
            // Not a copy: a change made through either class is seen through both.
            get { return ProgramSetup.GetInstance().ContextSettingInfo; }
        }

        public CxglSetting CxglSetting { get; } = new CxglSetting();
    }

    /// <summary>
    /// 运行设置
    /// </summary>
    public class ContextSettingInfo
    {
        private ParameterIni _parameterIni;

        /// <summary>
        /// 系统数据目录（安装目录下的 SystemData）
        /// </summary>
        public string SystemDataPath
        {
            // Recomputed on each read from the executable's startup folder.
            get { return Path.Combine(Application.StartupPath, "SystemData"); }
        }

        /// <summary>
        /// 系统数据目录下的参数文件 Parameter.ini
        /// </summary>
        public ParameterIni ParameterIni
        {
            // Built on the first read and reused afterwards, so the file path is fixed at that
            // moment.
            get { return _parameterIni ?? (_parameterIni = new ParameterIni(Path.Combine(SystemDataPath, "Parameter.ini"))); }
        }

        /// <summary>
        /// 企业清单定制的打开方式；未定制时为 None
        /// </summary>
        public CompanyQdzzOpenMode QdzzOpenMode { get; set; }

        /// <summary>
        /// 是否不作清单重复检查
        /// </summary>
        public bool RejectCheck { get; set; }

        /// <summary>
        /// 工程类别
        /// </summary>
        public int GongCheng { get; set; }
    }

    /// <summary>
    /// 企业清单定制的打开方式
    /// </summary>
    public enum CompanyQdzzOpenMode
    {
        None,
        国管定制,
        机械定制
    }

    /// <summary>
    /// 参数文件：按节与键读取的值，没有时为空串
    /// </summary>
    public class ParameterIni
    {
        private readonly IniFile _iniFile;

        public ParameterIni(string fileName)
        {
            _iniFile = new IniFile(fileName);
        }

        public string GetValue(string section, string key)
        {
            // A missing section or key yields an empty string instead of null.
            return _iniFile.ReadString(section, key, string.Empty);
        }
    }

    /// <summary>
    /// 成果管理设置 → 工程明细设置 → 工程标段编码设置
    /// </summary>
    public class CxglSetting
    {
        public GcmxSetting GcmxSetting { get; } = new GcmxSetting();
    }

    public class GcmxSetting
    {
        public GcbdbmSetting GcbdbmSetting { get; } = new GcbdbmSetting();
    }

    public class GcbdbmSetting
    {
        /// <summary>
        /// 工程清单编码规则：各段的值（第 2 段为工程专业编号，第 3 段为编码）
        /// </summary>
        public CodingRule GcQdCodingRule { get; } = new CodingRule();
    }

    /// <summary>
    /// 编码规则：按段号取值，读自参数文件的 GcQdCodingRule 节（键为段号），未设的段为空串
    /// </summary>
    public class CodingRule
    {
        public object GetValue(int index)
        {
            // Segment 2 reads key "2" of section [GcQdCodingRule]. The result is always a string,
            // though typed as object.
            return ProgramSetup.GetInstance().ContextSettingInfo.ParameterIni.GetValue("GcQdCodingRule", index.ToString());
        }
    }
}
