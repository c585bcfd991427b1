/*
 * Builds the file and folder paths for the application's configuration, report, price, template
 * and cache files. Most paths are built from three roots: SystemData under the startup folder, its
 * SystemConfig subfolder, and a province folder. The province folder name is the last segment of
 * the current customer's project path, so many results change with the current project. Some
 * lookups prefer an existing override under XxjList.XmxtDocPath\Renziche\ini, and several methods
 * create the folder they return. Price files are found through a fallback chain in ResolveXxjFile.
 * The cleanup methods delete cache files and ignore any file that fails to delete.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using RaldaZa.QDZGLR;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 修改说明：  2013版利用此类替代HtPath
    /// </summary>
    public static partial class QdPath
    {
        public static string LastFilePath;
        public static string LastSpecialtyName;
        private static string _appPath;

        public static void Init(string cachePath, string appConfigRootPath)
        {
        }
        /// <summary>
        /// Goes through GetUserFilePath, so a MyZcLib.txt that already exists in the Renziche\ini
        /// override folder is returned instead of the SystemConfig copy.
        /// </summary>
        public static string GetCurUserCustomZcFile()
        {
            return QdPath.GetUserFilePath("MyZcLib.txt");
        }
        public static string GetCurUserCustomZjFile()
        {
            return QdPath.GetUserFilePath("ZJLib.dat");
        }
        /// <summary>
        /// Reads Application.StartupPath on every access; the private setter ignores any assigned
        /// value, so the root cannot be changed through this property.
        /// </summary>
        public static string AppPath
        {
            get 
            {
                return Application.StartupPath;
            }
            private set { }
        }


        #region ********** 【系统安装根目录】下的目录  ***********

        /// <summary>
        /// Most other paths here derive from this. For example, a startup folder C:\App gives
        /// C:\App\SystemData.
        /// </summary>
        public static string GetSystemDataPath()
        {
            return Path.Combine(AppPath, "SystemData");
        }

        /// <summary>
        /// 得到R02文件: XMXT\SystemData\Account\account.dll
        /// </summary>
        /// <returns></returns>
        public static string GetAccountFilePath()
        {
            return Path.Combine(GetSystemDataPath(), "Account\\account.dll");
        }
        /// <summary>
        /// Tries the per-user file Account\&lt;username&gt;_account.dll first and falls back to the
        /// shared account.dll only when that file does not exist. The fallback is returned without
        /// its own existence check.
        /// </summary>
        public static string GetAccountFilePath(string username)
        {
            string afp = Path.Combine(GetSystemDataPath(), "Account\\" + username + "_account.dll");
            if (!File.Exists(afp))
            {
                return GetAccountFilePath();
            }
            return afp;
        }


        /// <summary>
        /// 得到项目文件：XMXT\SystemData\DataCommon\项目数据\\DataCommon\工程文件
        /// 项目、特征文件的保存路径在新建工程时已指定好，不受参数控制
        /// </summary>
        /// <returns></returns>
        public static string GetProjectFilePath(string specialtyName = "")
        {
            // Has a side effect: the folder is created if missing, so every caller, including
            // GetCurrentProvincePath and the area-config lookups, may create directories. With the
            // default empty specialty name, Path.Combine returns the custom data path itself.
            string pf = Path.Combine(GetCurUserCustomDataPath(), specialtyName);
            if (!Directory.Exists(pf))
                Directory.CreateDirectory(pf);
            return pf;
        }

        /// <summary>
        /// 得到报表根目录o: XMXT\SystemData\ReportCommon\CustomRpt
        /// </summary>
        /// <returns></returns>
        public static string GetReportRootPath()
        {
            return Path.Combine(GetSystemDataPath(), "ReportCommon\\CustomRpt");
        }
        /// <summary>
        /// 得到R01文件：XMXT\SystemData\SystemConfig
        /// </summary>
        /// <returns></returns>
        public static string GetSystemConfigPath()
        {
            return Path.Combine(GetSystemDataPath(), "SystemConfig");
        }
        /// <summary>
        /// 指定文件名得到文件： XMXT\SystemData\SystemConfig\[name]
        /// 判断xmxt\doc\renziche\ini文件是否存在 存在直接返回
        /// </summary>
        public static string GetUserFilePath(string name)
        {
            // The override under Renziche\ini wins only if that exact file already exists.
            // Otherwise the SystemConfig path is returned whether or not a file is there.
            if (File.Exists(Path.Combine(XxjList.XmxtDocPath, "Renziche\\ini", name)))
            {
                return Path.Combine(XxjList.XmxtDocPath, "Renziche\\ini", name);
            }
            return Path.Combine(GetSystemConfigPath(), name);
        }

        /// <summary>
        /// 得到默认用户文件： XMXT\SystemData\SystemConfig\Default.dat
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultUserFilePath()
        {
            return Path.Combine(GetSystemConfigPath(), "Default.dat");
        }
        /// <summary>
        /// 得到R19文件：XMXT\SystemData\SystemConfig\sendInfo.ini
        /// </summary>
        /// <returns></returns>
        public static string GetUserFilePath()
        {
            return Path.Combine(GetSystemConfigPath(), "sendInfo.ini");
        }
        /// <summary>
        /// 得到R?文件：XMXT\SystemData\SystemConfig\UseRegPort.rp
        /// </summary>
        /// <returns></returns>
        public static string GetAcrportFilePath()
        {
            return Path.Combine(GetSystemConfigPath(), "UseRegPort.rp");
        }

        /// <summary>
        /// 得到Z16封面标签底稿文件: XMXT\SystemData\SystemConfig\tslrData.ini
        /// </summary>
        /// <returns></returns>
        public static string GetTsLrFilePath()
        {
            return Path.Combine(GetSystemConfigPath(), "tslrData.ini");
        }

        /// <summary>
        /// 得到用户设置文件：XMXT\SystemData\SystemConfig\userconfig.ini
        /// </summary>
        /// <returns></returns>
        public static string GetUserConfigIniFilePath()
        {
            // Resolved through the override lookup, so a userconfig.ini already present in
            // Renziche\ini takes precedence over SystemConfig.
            return QdPath.GetUserFilePath("userconfig.ini");
        }
        /// <summary>
        /// 得到Grid【列】设置文件：XMXT\SystemData\SystemConfig\GridConfig\[name].dat
        /// 判断xmxt\doc\renziche\ini文件是否存在 存在直接返回
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetGridConfigFilePath(string name)
        {
            // An existing override file is returned as found. Otherwise the
            // SystemConfig\Gridconfig folder is created on demand and the returned file may not
            // exist yet. For example, name "Main" gives ...\SystemConfig\Gridconfig\Main.dat.
            if (File.Exists(Path.Combine(XxjList.XmxtDocPath, "Renziche\\ini", name + ".dat")))
            {
                return Path.Combine(XxjList.XmxtDocPath, "Renziche\\ini", name + ".dat");
            }
            string fn = name + ".dat";
            var gcfp = Path.Combine(GetSystemConfigPath(), "Gridconfig");
            if (!Directory.Exists(gcfp))
                Directory.CreateDirectory(gcfp);
            return Path.Combine(gcfp, fn);
        }

        public static string GetZbFxConfigFilePath(string faname, string name)
        {
            string fn = name + ".dat";
            // Rooted at QDBaseConfig.SysPath rather than SystemData. The faname subfolder is
            // created if missing, and ".dat" is always appended to name.
            var gcfp = Path.Combine(QDBaseConfig.SysPath, faname);
            if (!Directory.Exists(gcfp))
                Directory.CreateDirectory(gcfp);
            return Path.Combine(gcfp, fn);
        }
        /// <summary>
        /// 得到GridView【列】设置文件：XMXT\SystemData\SystemConfig\User\GridConfig\[name].dat
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetUserGridConfigFilePath(string name)
        {
            string fn = name + ".dat";
            // Stored per user under the user setting path in a "Grids" folder, which is created on
            // demand. The file itself is not checked.
            var gcfp = Path.Combine(QD.User.GetUserSettingPath(), "Grids");
            if (!Directory.Exists(gcfp))
                Directory.CreateDirectory(gcfp);
            return Path.Combine(gcfp, fn);
        }
        /// <summary>
        ///  xmxt config ini
        /// </summary>
        /// <returns></returns>
        public static string GetSysConfigIniFilePath()
        {
            return Path.Combine(GetSystemConfigPath(), "Config.ini");
        }
        /// <summary>
        /// 报表格式化系统设置文件：XMXT\SystemData\SystemConfig\SysConfig.rd001
        /// </summary>
        /// <returns></returns>
        public static string GetSystemSetFile()
        {
            return Path.Combine(GetSystemConfigPath(), "SysConfig.rd001");
        }
        /// <summary>
        /// 指标文件 XMXT\SystemData\SystemConfig\ZbConfig.dat
        /// 【取费符号定义】配置文件，暂不用。
        /// </summary>
        /// <returns></returns>
        public static string GetZbSetFile()
        {
            return Path.Combine(GetSystemConfigPath(), "ZbConfig.dat");
        }
        /// <summary>
        /// 报表格式化下标列表文件
        /// </summary>
        /// <returns></returns>
        public static string GetReportSubScriptFile()
        {
            return Path.Combine(GetSystemConfigPath(), "SubScript.rd001");
        }
        /// <summary>
        /// 报表格式化字段列表文件 
        /// </summary>
        /// <returns></returns>
        public static string GetReportFieldFile()
        {
            return Path.Combine(GetSystemConfigPath(), "ReportField.rd001");
        }
        /// <summary>
        /// 报表格式化选项设置文件
        /// </summary>
        /// <returns></returns>
        public static string GetReportOptionsFile()
        {
            return Path.Combine(GetSystemConfigPath(), "ReportConfig.rd001");
        }
        /// <summary>
        /// 公司客户配置文件： XMXT\SystemData\SystemConfig\InputConfig.gs
        /// </summary>
        /// <returns></returns>
        public static string GetInputSetFile()
        {
            var file = Path.Combine(GetSystemConfigPath(), "InputConfig.gs");
            // Falls back to the preset PreAgreePath.PreAgreeInputSetPath when SystemConfig has no
            // InputConfig.gs. The fallback's existence is not checked.
            if (!File.Exists(file))
            {
                file = PreAgreePath.PreAgreeInputSetPath;
            }
            return file;
        }
        public static string GetCurAreaConfigFile()
        {
            // The bracketed suffix is cut out of the project path and later appended to the
            // returned file name. For example, a project path ending in "Spec(A)" gives fnlast
            // "(A)". The lookup then uses "...Spec" and returns the ration config file name
            // followed by "(A)". The bounds come from the first "(" and the first ")".
            var fileName = QdPath.GetProjectFilePath(Project.GetCurCusName());
            string fnlast = string.Empty;
            if (fileName.Contains("(") && fileName.Contains(")"))
            {
                fnlast = fileName.Substring(fileName.IndexOf("("), fileName.IndexOf(")") - fileName.IndexOf("(") + 1);
                fileName = fileName.Replace(fnlast, string.Empty);
            }
            // When the project folder path ends in SystemData, the area file is taken from
            // SystemConfig and no bracket suffix is added. Otherwise it comes from the province
            // report folder.
            if (!fileName.EndsWith("SystemData"))
                return GetCurRationConfigFile("Area.ini") + fnlast;
            else
                return GetConfigFileInSysConfigPath("Area.ini");
        }
        public static string GetCurInfoAreaConfigFile()
        {
            // Same SystemData test as GetCurAreaConfigFile, but without bracket handling, so a
            // bracketed project folder name takes no part in the result.
            var fileName = QdPath.GetProjectFilePath(Project.GetCurCusName());
            if (!fileName.EndsWith("SystemData"))
                return GetCurRationConfigFile("InfoPrice.dat");
            else
                return GetConfigFileInSysConfigPath("InfoPrice.dat");
        }
        /// <summary>
        /// XMXT\SystemData\SystemConfig\
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetConfigFileInSysConfigPath(string name)
        {
            return Path.Combine(GetSystemConfigPath(), name);
        }
        /// <summary>
        /// XMXT\SystemData\省配置\[省份]\[name]
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetCurProvinceConfigFile(string name)
        {
            return Path.Combine(GetCurrentProvincePath(), name);
        }
        /// <summary>
        /// XMXT\SystemData\省配置\[省份]\report\[name].ration_ini
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetCurRationConfigFile(string name)
        {
            // A name without a dot gets one before the fixed "ration_ini" suffix. For example,
            // "Area" becomes <province>\report\Area.ration_ini. A name that already has a dot gets
            // no separator added.
            string newName = name;
            if (newName.Contains("."))
                newName += String.Empty;
            else
                newName += ".";
            string path = GetCurrentProvinceReportRootPath();
            return Path.Combine(path, newName + "ration_ini");
        }
        /// <summary>
        /// XMXT\SystemData\SystemConfig\[name].default
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetCurDefConfigFile(string name)
        {
            // Same naming rule as GetCurRationConfigFile but under SystemConfig with the suffix
            // "default". For example, "Cfg" becomes ...\SystemConfig\Cfg.default.
            string newName = name;
            if (newName.Contains("."))
                newName += String.Empty;
            else
                newName += ".";
            return Path.Combine(GetSystemConfigPath(), newName + "default");
        }
        /// <summary>
        /// 得到工程当前省份路径： XMXT\SystemData\省配置\省[当前省份]
        /// 注：最新规则为如果项目路径下有xml，那么优先使用文件夹名，比如条件1-[湖北] xml目录，旧规则：广东省2010清单计价规范(湖北)，新规则优先使用“湖北”
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentProvincePath()
        {
            // The province is the text after the last backslash of the project folder path. For
            // example, ...\DataCommon\X maps to SystemData\省配置\X. If there is no backslash,
            // LastIndexOf returns -1 and the whole string is used. Because GetProjectFilePath is
            // called, this can create the project folder.
            string state = GetProjectFilePath(Project.GetCurCusName());
            int index = state.LastIndexOf("\\");
            state = state.Substring(index + 1);
            return GetConfigProvincePath(state);
        }
        /// <summary>
        /// 返回gcgkIcon文件
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetFullGcIconFileName(string name)
        {
            // The ".png" test is a case-sensitive EndsWith, so only names already ending in
            // lower-case ".png" are used unchanged.
            if (name.EndsWith(".png"))
            {
                return Path.Combine(GetCurrentProvincePath(), name);
            }
            else
            {
                return Path.Combine(GetCurrentProvincePath(), name + ".png");
            }
        }
        /// <summary>
        /// 返回[xmxt\systemdata\省配置\台州]的计价规范
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentRationPath()
        {
            // Reads the province's Area ration config as GB18030 text; File.ReadAllLines throws if
            // the file is missing. The first line starting with 台州 supplies the folder name from
            // the text between its first and second '='. For example, "台州=R" gives <province>\R.
            // If no line matches, the folder stays 台州. A matching line with no '=' makes words[1]
            // throw.
            string file = GetCurRationConfigFile("Area.ini");
            string[] lines;
            lines = File.ReadAllLines(file, Encoding.GetEncoding("GB18030"));
            string rationName = "台州";
            foreach (string line in lines)
            {
                if (line.StartsWith("台州"))
                {
                    string[] words = line.Split('=');
                    rationName = words[1];
                    break;
                }
            }
            return Path.Combine(GetCurrentProvincePath(), rationName);
        }
        /// <summary>
        /// 返回报表配置文件夹[xmxt\systemdata\省配置\report]
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentProvinceReportRootPath()
        {
            string path;
            // The report root inside the current province folder; the ration config files and the
            // standard-description templates are built from it.
            path = Path.Combine(GetCurrentProvincePath(), "report");
            return path;
        }
        /// <summary>
        /// 返回[xmxt\systemdata\省配置\report\上机报表]
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentUserReportPath()
        {
            string path;
            path = Path.Combine(GetCurrentProvincePath(), "report\\上机报表");
            return path;
        }

        /// <summary>
        /// 根据省份获取配置路径
        /// </summary>
        /// <param name="province"></param>
        /// <returns></returns>
        public static string GetConfigProvincePath(string province)
        {
            string path;
            // Takes the province name as given, with no check that the folder exists.
            path = Path.Combine(GetSystemDataPath(), "省配置");
            path = Path.Combine(path, province);
            return path;
        }
        /// <summary>
        /// [xmxt\systemdta\省配置\[省] \[省].[计价规范]
        /// </summary>
        /// <param name="province"></param>
        /// <param name="ration"></param>
        /// <returns></returns>
        public static string GetConfigRationPath(string province, string ration)
        {
            // Plain join of the province folder and the ration folder name; GetRationConfigFile
            // adds a file name on top of this.
            return Path.Combine(GetConfigProvincePath(province), ration);
        }
        /// <summary>
        /// 根据省份获取省份配置文件
        /// </summary>
        /// <param name="province"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetProvinceConfigFile(string province, string name)
        {
            return Path.Combine(GetConfigProvincePath(province), name);
        }
        /// <summary>
        /// XMXT\SystemData\省配置\[省]\[name]
        /// 本方法将部分原【2013广东省】/report文件夹改为[省]/report，原来的无需改
        /// </summary>
        /// <param name="province"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetProvinceOfDirectoryPath(string province, string name)
        {
            // Either way the result is <SystemData>\省配置\<province>\<name>, where name may itself
            // contain subfolders.
            if (name.Contains("report"))
            {
                return Path.Combine(GetSystemDataPath(), "省配置\\" + province + "\\" + name);
            }
            else
            {
                return Path.Combine(GetSystemDataPath(), "省配置\\" + province + "\\" + name);
            }
        }

        /// <summary>
        /// 公共常规项目设置：XMXT\SystemData\省配置\[省]\report\检查配置\GCGKDJ.dat
        /// </summary>
        /// <returns></returns>
        public static string GetGcgkFile()
        {
            // Prefers a specialty-specific file, for example specialty "S" gives
            // report\检查配置\SGCGKDJ.dat. When that file is missing, it returns the generic
            // GCGKDJ.dat without checking that it exists.
            string specName = QD.GetCurSpecialtyName();
            string specFile = Path.Combine(GetCurrentProvincePath(), "report\\检查配置\\" + specName + "GCGKDJ.dat");
            if (File.Exists(specFile))
                return specFile;

            return Path.Combine(GetCurrentProvincePath(), "report\\检查配置\\GCGKDJ.dat");
        }
        /// <summary>
        /// 用户的默认文件： xmxt\systemdata\systemconfig\default.userinput
        /// </summary>
        /// <returns></returns>
        public static string GetUserInputConfigFile()
        {
            return Path.Combine(GetSystemConfigPath(), "default.userinput");
        }
        /// <summary>
        /// 用户的默认文件： xmxt\systemdata\systemconfig\userinputDefault
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultUserInputConfigFile()
        {
            return Path.Combine(GetSystemConfigPath(), "userinputDefault");
        }

        /// <summary>
        /// 注册表：xmxt/systemconfig/reginfo.dat
        /// </summary>
        /// <returns></returns>
        public static string GetUserRegedit()
        {
            return Path.Combine(GetSystemConfigPath(), "reginfo.dat");
        }

        /// <summary>
        /// 报表选项配置文件：XMXT\SystemData\SystemConfig\default.reportconfig
        /// </summary>
        /// <returns></returns>
        public static string GetUserReportOptionsConfigFile()
        {
            return Path.Combine(GetSystemConfigPath(), "default.reportconfig");
        }
        /// <summary>
        /// 接口设置文件：XMXT\SystemData\SystemConfig\User\userSetting.dat
        /// </summary>
        /// <returns></returns>
        public static string GetUserSettingFile()
        {
            return Path.Combine(GetSystemConfigPath(), "User\\userSetting.dat");
        }

        /// <summary>
        /// 自定义材料：xmxt/systemdata/datacommon/s+uxmlname/userdata/MyMaterialLib.txt
        /// </summary>
        /// <returns></returns>
        public static string GetCurUserCustomMaterialFile()
        {
            return Path.Combine(GetCurUserCustomDataPath(), "MyMaterialLib.txt");
        }
        /// <summary>
        /// 自定义定额：xmxt/systemdata/datacommon/s+uxmlname/userdata/MyRationLib.txt
        /// </summary>
        /// <returns></returns>
        public static string GetCurUserCustomRationFile()
        {
            return Path.Combine(GetCurUserCustomDataPath(), "MyRationLib.txt");
        }
        /// <summary>
        /// 自定义清单：xmxt/systemdata/datacommon/s+uxmlname/userdata/MyListLib.txt
        /// </summary>
        /// <returns></returns>
        public static string GetCurUserCustomListFile()
        {
            return Path.Combine(GetCurUserCustomDataPath(), "MyListLib.txt");
        }
        /// <summary>
        /// 取得送审列表模板 xmxt/systemdata/datacommon/*.cs
        /// </summary>
        /// <returns></returns>
        public static string GetDataMbFile()
        {
            // Returns a path ending in the wildcard "*.cs", which is usable as a search pattern
            // rather than as a single file.
            return Path.Combine(GetSystemDataPath(), "DataCommon\\*.cs");
        }
        /// <summary>
        /// 取得送审列表模板 xmxt/systemdata/datacommon/s+uxmlname/Userdata/myprjmb.cs
        /// </summary>
        /// <returns></returns>
        public static string GetSysPrjMbFile()
        {
            // Same folder as GetUserPrjMbFile. The two names differ only in letter case, so on a
            // case-insensitive file system both resolve to the same file.
            return Path.Combine(GetCurUserCustomDataPath(), "myprjmb.cs");
        }
        /// <summary>
        /// 取得用户送审列表模板 xmxt/systemdata/datacommon/s+uxmlname/Userdata/MyPrjMb.cs
        /// </summary>
        /// <returns></returns>
        public static string GetUserPrjMbFile()
        {
            return Path.Combine(GetCurUserCustomDataPath(), "MyPrjMb.cs");
        }

        /// <summary>
        /// 返回某个省的定额库
        /// </summary>
        /// <returns></returns>
        public static string GetRationConfigFile(string province, string ration, string name)
        {
            return Path.Combine(GetConfigRationPath(province, ration), name);
        }

        #endregion

        #region ********** 取得【计价规范目录】下的文件 ***********

        /// <summary>
        /// 系统安装目录下的插件目录：/XMXT\SystemData\Plugin
        /// </summary>
        /// <returns></returns>
        public static string GetSystemPluginPath()
        {
            return Path.Combine(GetSystemDataPath(), "Plugin");
        }

        #endregion

        #region ********** 【价格文件】相关 **********

        /// <summary>
        /// 得到价格文件的信息所在目录
        /// </summary>
        /// <returns></returns>
        public static string GetSystemInfoPricePath()
        {
            // Rooted at QD.GetSystemDataPath() rather than this class's GetSystemDataPath.
            return Path.Combine(QD.GetSystemDataPath(), "价格文");
        }
        /// <summary>
        /// NEW 后期计价业务处所使用的路径
        /// </summary>
        /// <returns></returns>
        public static string GetNewFormatInfoPricePath()
        {
            // Joined with "/" by string concatenation rather than Path.Combine.
            return QD.getCurrentRationPath() + "/" + "价格文";
        }
        /// <summary>
        /// NEW 后期计价业务处所使用的路径
        /// </summary>
        /// <returns></returns>
        public static string GetAccessInfoPricePath()
        {
            return string.Empty;
        }
        /// <summary>
        /// OLD
        /// 取得某个日期的报价信息文件
        /// </summary>
        /// <param name="name"></param>
        /// <param name="area">地区</param>
        /// <returns></returns>
        public static string GetSystemInfoPriceFile(string name, string area)
        {
            // Delegates to the private overload with the 价格文 folder as the starting path.
            return QdPath.GetSystemInfoPriceFile(GetSystemInfoPricePath(), name, area);
        }
        /// <summary>
        /// 得到相对新目录，任务：将area参数逐步弱化当前项目的地区解析方式
        /// 如果project timetrend有.mdb 才返回
        /// </summary>
        /// <param name="name"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        public static string GetOpositeInfoPriceFile(string name, string area)
        {
            // In the new format, the name is simply appended to the ration-level 价格文 folder.
            // Otherwise the Access root is used, and for names without '-' three specific areas
            // are redirected to their own subfolders. For example, area "东海路" with name "2020"
            // looks for <root>\东海路\2020.
            if (QdApi.NewFormat)
            {
                return QdPath.GetNewFormatInfoPricePath() + "/" + name;
            }
            else
            {
                var path = QdPath.GetAccessInfoPricePath();
                if (path == null) return string.Empty;
                if (name != null && !name.Contains("-"))
                {
                    if (area == "东海路") path = Path.Combine(path, "东海路");
                    if (area == "椒江地区(东海)") path = Path.Combine(path, "柑橘");
                    if (area == "黄岩地区(天台)") path = Path.Combine(path, "黄岩");
                }
                var filrOld = Path.Combine(path, name);
                // An extensionless name is tried as a .mdb file first. If that .mdb does not
                // exist, the bare name is returned unchecked.
                if (Path.GetExtension(filrOld) == string.Empty)
                    filrOld = filrOld + ".mdb";
                if (File.Exists(filrOld))
                    return filrOld;

                return Path.Combine(path, name);
            }
        }

        /// <summary>
        /// 取得项目变化趋势报价文件
        /// </summary>
        /// <param name="nameWithoutExt"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        public static string ResolveInfoPriceFile(string nameWithoutExt, string area)
        {
            // A valid user custom ZJ file overrides every other source, so the project price file
            // name and area are then ignored.
            if (QdApi.UserCustomZjIsValid)
                return QdPath.GetCurUserCustomZjFile();
            return QdPath.ResolveXxjFile(nameWithoutExt, area, false);
        }


        /// <summary>
        /// Uses the same chain as price files but asks the new-ration lookup for the jxtb variant
        /// and passes no area. The province area suffix is then supplied inside ResolveXxjFile.
        /// </summary>
        public static string ResolveJxtbFile(string nameWithoutExt)
        {
            return QdPath.ResolveXxjFile(nameWithoutExt, null, true);
        }

        /// <summary>
        /// 解析行情信息文件，Old and New
        /// </summary>
        /// <param name="nameWithoutExt"></param>
        /// <param name="area"></param>
        /// <param name="forJxtb">是否是解析行情图标文件</param>
        /// <returns></returns>
        private static string ResolveXxjFile(string nameWithoutExt, string area, bool forJxtb)
        {
            string result;
            // The candidates are tried in order: the new-ration file, the preset old price file,
            // the SystemData price file, the alternative price file, and finally a file beside the
            // project. The first candidate that exists is returned. A missing candidate at the
            // first two steps shows a message box and the search continues, so several dialogs can
            // appear for one call.
            if (QdApi.IsNewRation)
            {
                result = NewQdPath.GetFullFileNameInCurRation(nameWithoutExt, false);
                // The first lookup is replaced by the jxtb variant when forJxtb is true, so only
                // one of the two names is tested.
                if (forJxtb)
                {
                    result = NewQdPath.GetFullFileNameInCurRation(nameWithoutExt, true);
                }
                if (File.Exists(result))
                    return result;
                else
                    MessageBox.Show("不存在" + result + "文件！待定义" + QD.GetResString("FileType"), "msgInfo");
            }

            // The rule flag selects between two preset old price files; only the selected one is
            // checked.
            if (JCL.Rule.Is120Rule)
                result = PreAgreePath.OldInfoPriceFilePath;
            else
                result = PreAgreePath.OldInfoPriceFilePathNew;
            if (File.Exists(result))
                return result;
            else
                MessageBox.Show("不存在" + result + "文件！待定义" + QD.GetResString("FileType"), "msgInfo");

            //可惜不传值，各处使用根据需要传递
            if (area == null)
                area = HtFunc.GetCurProvinceAreaSuffix();
            // A null area is replaced by the current province's area suffix just before this,
            // because the next lookup builds file extensions from it.
            result = QdPath.GetSystemInfoPriceFile(nameWithoutExt, area);
            if (File.Exists(result))
                return result;

            result = QdPath.GetOpositeInfoPriceFile(nameWithoutExt, area);
            if (File.Exists(result))
                return result;
            else
            {
                Project prj = QD.GetCurrentProject();
                string dirname;
                // When the project file itself does not exist, the last candidate is returned
                // without a message, even though that file was not found.
                if (!File.Exists(prj.Path)) return result;
                dirname = Path.GetDirectoryName(prj.Path);
                // The final guess is a file with the given name in the project's folder. It is
                // reported as missing and returned without an existence check.
                result = Path.Combine(dirname, nameWithoutExt);
                MessageBox.Show("不存在" + result + "文件！待定义" + QD.GetResString("FileType"), "msgInfo");
            }
            return result;
        }

        /// <summary>
        /// 本方法将部分原【2013广东省】/infoprice 文件夹改为[省]/infoprice，原来的无需改
        /// </summary>
        /// <param name="path"></param>
        /// <param name="name"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        private static string GetSystemInfoPriceFile(string path, string name, string area)
        {
            string path2;
            // A name containing a folder switches the search root to that folder under the
            // province. With "_RateMode", for example "A\B_RateMode", the root becomes
            // <province>\A\月份信息表 and the name becomes A\取费模式. A plain "A\B" makes the root
            // <province>\A\B.
            if (name.Contains(@"\"))
            {
                string folderName = name.Replace("_RateMode", string.Empty);
                if (name.Contains("_RateMode"))
                {
                    folderName = name.Substring(0, name.LastIndexOf(@"\"));
                    name = folderName + @"\取费模式";
                    folderName = folderName + @"\月份信息表";
                }
                path = Path.Combine(GetCurrentProvincePath(), folderName);
            }

            // A path with a backslash is combined with the province folder; an absolute path is
            // kept as is, because Path.Combine returns a rooted second argument unchanged. The
            // candidate then has no area extension. A path without a backslash gets name plus "."
            // plus area.
            if (path.Contains(@"\"))
            {
                path = Path.Combine(GetCurrentProvincePath(), path);
                path2 = Path.Combine(path, name);
            }
            else
            {
                path2 = Path.Combine(path, name + "." + area);
            }
            if (File.Exists(path2))
                return path2;

            // If the name begins with the first two characters of the area, the two-character
            // extension is returned without checking that the file exists. For example, area "ABC"
            // with name "ABx" gives ABx.AB.
            if (area.Length >= 2 && name.StartsWith(area.Substring(0, 2)))
                return Path.Combine(path, name + "." + area.Substring(0, 2));


            // If any file in the candidate's folder has an extension equal to "." plus area
            // (ordinal, case-sensitive), the name plus that extension is returned rather than the
            // file that matched.
            string pth = Path.GetDirectoryName(path2);
            if (Directory.Exists(pth))
            {
                string[] files = Directory.GetFiles(pth);
                foreach (string f in files)
                {
                    if (Path.GetExtension(f) == "." + area)
                    {
                        return Path.Combine(path, name + "." + area);
                    }
                }
            }
            // The last resort is name plus "." plus area with any "_RateMode" removed, returned
            // unchecked.
            return Path.Combine(path, name + "." + area).Replace("_RateMode", string.Empty);
        }

        #endregion

        #region ********** 【系统文件调整】路径 ***********
        /// <summary>
        /// XMXT\SystemData\SystemFileAdjust
        /// </summary>
        /// <returns></returns>
        public static string GetSystemFileAdjustPath()
        {
            return Path.Combine(GetSystemDataPath(), "SystemFileAdjust");
        }
        #endregion
        #region ********** 取得【系统安装根目录】下的目录 ***********
        /// <summary>
        /// XMXT\SystemData\ReportCommon
        /// </summary>
        /// <returns></returns>
        public static string GetSystemReportPath()
        {
            return Path.Combine(GetSystemDataPath(), "ReportCommon");
        }
        /// <summary>
        /// XMXT\SystemData\SystemCache
        /// </summary>
        /// <returns></returns>
        public static string GetSystemCachePath()
        {
            // Created on demand. ClearOldTempPath scans this folder, so files left here expire
            // after four days.
            string result = Path.Combine(GetSystemDataPath(), "SystemCache");
            if (!Directory.Exists(result))
                Directory.CreateDirectory(result);
            return result;

        }
        /// <summary>
        /// 本方法创建新缓存文件夹，现在报表算法生成文档后会删除该新建的文件夹(解决报表生成进程未关闭导致无法删除旧文件夹的问题)
        /// </summary>
        /// <returns></returns>
        public static string GetNewCacheFile()
        {

            // GetRandomFileName gives an 8.3 name, and the first 8 characters drop its extension.
            // The folder is created directly under SystemData, outside SystemCache, so
            // ClearOldTempPath does not scan it. An existing folder with the same name would be
            // reused.
            string result = Path.GetRandomFileName();
            result = result.Substring(0, 8);
            result = Path.Combine(GetSystemDataPath(), result);
            if (!Directory.Exists(result))
                Directory.CreateDirectory(result);
            return result;

        }
        /// <summary>
        /// 创造工程调整信息tjConfig.dat文件路径（注：与判断文件夹是否存在不一样，调用该方法，文件夹存在与否均会返回文件夹路径）
        /// </summary>
        /// <returns></returns>
        public static string GetRaldazaAdjustLogPath(string fileName = "tjConfig.dat")
        {
            // Unlike GetSystemCachePath, this does not create SystemCache, so writing the file can
            // fail if that folder is absent.
            string result = Path.Combine(GetSystemDataPath(), "SystemCache");
            result = Path.Combine(result, fileName);
            return result;
        }
        /// <summary>
        /// XMXT\MyTemp
        /// </summary>
        /// <returns></returns>
        public static string GetMyTempPath()
        {
            string result;
            // Despite the XMXT\MyTemp description, the folder is SystemData\SystemCache\MyTemp. It
            // is created on demand, and ClearMyTempPath empties it.
            result = Path.Combine(GetSystemDataPath(), "SystemCache\\MyTemp");
            if (!Directory.Exists(result))
                Directory.CreateDirectory(result);

            return result;

        }
        /// <summary>
        /// 【兼容改造】创建自己的缓存文件夹
        /// </summary>
        /// <returns></returns>
        public static string GetNewMyTempPath()
        {
            string result;
            // Random 8-character folder inside SystemCache. ClearOldTempPath removes its files
            // after four days but leaves the folder itself.
            string x = Path.GetRandomFileName();
            x = x.Substring(0, 8);
            result = Path.Combine(QdPath.GetSystemDataPath(), "SystemCache");
            result = Path.Combine(result, x);
            if (!Directory.Exists(result))
                Directory.CreateDirectory(result);

            return result;

        }
        /// <summary>
        /// XMXT\SystemData\SystemConfig\TabpageLayout[name]
        /// </summary>
        /// <returns></returns>
        public static string GetTabPageLayoutFile(string name)
        {
            // The name is appended with no separator; for example, "Main" gives
            // SystemConfig\TabpageLayoutMain.
            return Path.Combine(GetSystemConfigPath(), "TabpageLayout" + name);
        }

        /// <summary>
        /// XMXT\SystemData\SystemConfig\CalcRule.json
        /// </summary>
        /// <returns></returns>
        public static string GetCalcRuleFile()
        {
            // HtFunc.Is16Rule switches to CalcRule_2016.json; otherwise CalcRule.json is used.
            var name = !HtFunc.Is16Rule ? "CalcRule.json" : "CalcRule_2016.json";
            return Path.Combine(GetSystemConfigPath(), name);
        }

        /// <summary>
        /// XMXT\SystemData\SystemConfig\gctzOptions.dat
        /// </summary>
        /// <returns></returns>
        public static string GetGctzOptionFile()
        {
            return Path.Combine(GetSystemConfigPath(), "gctzOptions.dat");
        }

        public static string GetSpecialtySettingFile()
        {
            return Path.Combine(GetSystemConfigPath(), "SpecialtySetting.dat");
        }
        public static string GetChangYongClFile()
        {
            return Path.Combine(GetSystemConfigPath(), "ChangYongCl.dat");
        }
        /// <summary>
        /// 工程文件夹下记录变动
        /// </summary>
        /// <returns></returns>
        public static string GetGcWjTzFile()
        {
            // Placed beside the file at QD.QDPath, so it follows whichever file that property
            // currently points to.
            return Path.Combine(Path.GetDirectoryName(QD.QDPath), "Traces.dat");
        }
        /// <summary>
        /// 取消工程变动分析
        /// </summary>
        /// <returns></returns>
        public static string GetGcWjTzOptionsFile()
        {
            // "ini" is appended to the config path string with no separator added, and
            // TracesConfig.dat goes inside the result.
            return Path.Combine(QD.GetCurrentConfigPath() + "ini", "TracesConfig.dat");
        }
        /// <summary>
        /// 变动分析区分颜色
        /// </summary>
        /// <returns></returns>
        public static string GetCsWjtzBandConfigFile()
        {
            // Uses QD.GetCurrentProvincePath(), not this class's method of the same name.
            return Path.Combine(QD.GetCurrentProvincePath(), "BandConfig.dat");
        }

        public static string GetDefaultCalcRuleFile()
        {
            // The default rule file is the preset PreAgreePath.OldCalcRulePath, independent of the
            // current province.
            return PreAgreePath.OldCalcRulePath;
        }
        /// <summary>
        /// 解决未计算时一些清单信息无法计算，必须设置默认计算规则的【问题】
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultCalcRuleFileNew()
        {
            // Per-province default rule file; GetDefaultCalcRuleFile is the preset alternative.
            return Path.Combine(QD.GetCurrentProvincePath(), "CalcRule.json");
        }

        #endregion

        #region  ********** 取得【计价规范目录】下的文件 ***********

        /// <summary>
        /// 2013 Excel上传设置文件 
        /// </summary>
        /// <returns></returns>
        public static string GetGclExcelImportConfigFile()
        {
            // Relies on GetCurrentRationPath, so each of these Excel import paths needs the Area
            // ration config file to be readable.
            string newDir = Path.Combine(GetCurrentRationPath(), "工程量上传标准");
            return Path.Combine(newDir, "工程量标准.txt");
        }


        /// <summary>
        /// 得到工程量Excel导入的【定额名称对照】文件
        /// </summary>
        /// <returns></returns>
        public static string GetGclExcelImportDeConfigFile()
        {
            string newDir = Path.Combine(GetCurrentRationPath(), "工程量上传标准");
            return Path.Combine(newDir, "定额名称对照.txt");
        }

        /// <summary>
        /// 取出材料汇总设置文件
        /// </summary>
        /// <returns></returns>
        public static string GetClhzExcelImportConfigFile()
        {
            string newDir = Path.Combine(GetCurrentRationPath(), "工程量上传标准");
            return Path.Combine(newDir, "材料汇总.txt");
        }
        /// <summary>
        /// 人材机上传
        /// </summary>
        /// <returns></returns>
        public static string GetPsZyClExcelImportConfigFile()
        {
            return PreAgreePath.PreAgreeJssqClb;
        }
        public static string GetXhlExcelImportConfigFile()
        {
            string newDir = Path.Combine(GetCurrentRationPath(), "工程量上传标准");
            return Path.Combine(newDir, "工程量消耗量取值表.txt");
        }

        /// <summary>
        /// 取得输入时人材机配置文件
        /// </summary>
        /// <returns></returns>
        public static string GetCbrMatchConfigFile()
        {
            // Prefers 成本人.dat in the current ration folder and falls back to the preset
            // PreAgreePath.OldCbrPath. The fallback's existence is not checked.
            var result = GetCurrentRationPath() + "\\成本人.dat";
            if (File.Exists(result))
                return result;
            return PreAgreePath.OldCbrPath;
        }
        /// <summary>
        /// 配置参数
        /// </summary>
        /// <returns></returns>
        public static string GetAdjustParamsFile()
        {
            // Returned whether or not the file exists.
            var result = GetCurrentRationPath() + "\\AdjustParams.dat";
            return result;
        }

        /// <summary>
        /// 得到报表模板的根目录，原则上应根据计价规范而定，目前均在report目录下
        /// </summary>
        /// <returns></returns>
        public static string GetBzSmTempletePath()
        {
            // The ration subfolder name is fixed here rather than read from the project.
            return Path.Combine(GetCurrentProvinceReportRootPath(), "标准说明模板\\台州建设工程量清单计价规则");
        }
        /// <summary>
        /// 自定义计价方式
        /// </summary>
        /// <param name="sFaName"></param>
        /// <returns></returns>
        public static string GetZbFxTempletePath(string sFaName)
        {
            // Based on QDBaseConfig.ReportPath, so it does not follow the current province.
            return Path.Combine(QDBaseConfig.ReportPath, "指标分析\\" + sFaName);
        }
        /// <summary>
        /// 得到报表模板配置文件  XMXT\SystemData\省配置\[当前省份]\report\标准说明模板\[计价规则]\[子目编码].sm
        /// </summary>
        /// <param name="ration">计价规则</param>
        /// <param name="bzlb">子目编码</param>
        /// <returns></returns>
        public static string GetBzSmTempleteFile(string ration, string bzlb)
        {
            // For example, ration "R" and code "01" give ...\台州建设工程量清单计价规则\R\01.sm.
            return Path.Combine(GetBzSmTempletePath(), ration + "\\" + bzlb + ".sm");
        }

        public static string GetZbRootPath()
        {
            return Path.Combine(GetSystemDataPath(), "DataCommon\\zblist");
        }
        public static string GetZbConfigFile(string name)
        {
            // A name containing a dot is used as is, and ".dat" is added otherwise; for example,
            // "A" gives A.dat and "A.txt" stays A.txt.
            if (name.Contains("."))
                return Path.Combine(GetZbRootPath(), name);
            return Path.Combine(GetZbRootPath(), name + ".dat");
        }
        /// <summary>
        /// 计价计费 
        /// </summary>
        /// <param name="isOldVer"></param>
        /// <returns></returns>
        public static string GetJsjdFile(bool isOldVer)
        {
            // The old version uses the preset path. Otherwise 计算设置.txt sits in HtFunc's current
            // ration folder, not the one computed by this class.
            if (isOldVer)
                return PreAgreePath.PreAgreeJsjdPath;
            string curFile = HtFunc.GetCurrentRationPath() + "\\计算设置.txt";
            return curFile;
        }
        /// <summary>
        /// 管理处提取
        /// </summary>
        /// <returns></returns>
        public static string GetAliasIDFile()
        {
            // Built with QD's current ration path and a literal backslash, without an existence
            // check.
            return QD.GetCurrentRationPath() + "\\AliasID.txt";
        }

        public static string GetCalclibFile()
        {
            // Uses this class's GetCurrentRationPath, so it also depends on the readable Area
            // ration config.
            return GetCurrentRationPath() + "\\CalcLib.dat";
        }

        #endregion


        #region 临时文件夹 删除用!!!
        /// <summary>
        /// ★★★【2013版系统】退出时，打开XMXT\MyTemp文件夹，删除其下文件
        /// </summary>
        /// <returns></returns>
        public static void ClearMyTempPath()
        {
            // Only files directly in MyTemp are deleted, and subfolders are left alone. A file
            // that cannot be deleted, for example because it is still open, is skipped, so the
            // remaining files are still processed.
            DirectoryInfo info = new DirectoryInfo(GetMyTempPath());
            foreach (FileInfo io in info.GetFiles())
            {
                try
                {
                    File.Delete(io.FullName);//存在则删除
                }
                catch
                {

                }
            }

        }
        /// <summary>
        /// 每次关闭系统时，删除4天前还未删除的文件
        /// </summary>
        public static void ClearOldTempPath()
        {
            // Scans every file under SystemCache, including subfolders, and deletes those last
            // written at least four days ago; empty folders remain. For example, a run on day 10
            // at noon removes files last written on day 6 at noon or earlier. Delete failures are
            // ignored.
            var files = Directory.GetFiles(QdPath.GetSystemCachePath(), "*.*", SearchOption.AllDirectories);
            foreach (var f in files)
            {
                var lastWriteTime = File.GetLastWriteTime(f);
                if (lastWriteTime <= DateTime.Now.AddDays(-4))
                {
                    try
                    {
                        File.Delete(f);
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

        #region 数据备份所需文件
        /// <summary>
        /// mdb数据文件 Data20130#.mdb
        /// </summary>
        /// <returns></returns>

        public static string GetEmptyAccessFile()
        {
            // Preset empty Access database path from PreAgreePath, used as the data backup
            // template.
            return PreAgreePath.SqlPreAgreeMdbPath;
        }
        /// <summary>
        /// 测试模拟文件 ZT_TEST020817110328.mdb
        /// </summary>
        /// <returns></returns>

        public static string GetTestAccessFile()
        {
            return PreAgreePath.SqlPreAgreeTestMdbPath;
        }

        /// <summary>
        ///SR版的测试文件 ZT_TEST02.db
        /// </summary>
        public static string GetTestSqliteFile()
        {
            return PreAgreePath.SqlPreAgreeTestDbPath;
        }
        #endregion

        #region 报表导出Excel文件设置文件

        /// <summary>
        /// 取得【电子报审核对表-人材机汇总表】Excel文件配置文件：XMXT\SystemData\省配置\[省]\report\xmxt\Report.ini
        /// </summary>
        public static string GetDzReportConfig()
        {
            // A fixed report\xmxt\Report.ini inside the current province folder.
            return Path.Combine(GetCurrentProvincePath(), "report\\xmxt\\Report.ini");
        }

        #endregion


        #region 市政模板
        public static string GetDzConfigDir()
        {
            // Returns the template folder only when the current project name starts with "市". For
            // any other project it returns an empty string, which callers must treat as "no
            // template".
            string info = Project.GetCurXmName();
            if (!info.StartsWith("市"))
                return string.Empty;
            return Path.Combine(GetCurrentProvincePath(), "report\\模板");
        }
        #endregion

        #region 园建模板
        public static string GetFbjMbConfigDir()
        {
            // Same rule as GetDzConfigDir, but for projects whose name starts with "园". The three
            // report-config methods below apply the same test.
            string info = Project.GetCurXmName();
            if (!info.StartsWith("园"))
                return string.Empty;
            return Path.Combine(GetCurrentProvincePath(), "report\\模板");
        }
        public static string GetFbjMbFlReportConfig()
        {
            string info = Project.GetCurXmName();
            if (!info.StartsWith("园"))
                return string.Empty;
            // Same Report.ini as GetDzReportConfig, returned only for "园" projects.
            return Path.Combine(GetCurrentProvincePath(), "report\\xmxt\\Report.ini");
        }
        public static string GetFbjMbJeReportConfig()
        {
            string info = Project.GetCurXmName();
            if (!info.StartsWith("园"))
                return string.Empty;
            return Path.Combine(GetCurrentProvincePath(), "report\\xmxt\\ReportJe.ini");
        }
        public static string GetFbjMbJgReportConfig()
        {
            string info = Project.GetCurXmName();
            if (!info.StartsWith("园"))
                return string.Empty;
            return Path.Combine(GetCurrentProvincePath(), "report\\xmxt\\ReportJg.ini");
        }
        /// <summary>
        /// 返回DZZJZBFile文件夹地址
        /// </summary>
        /// <returns></returns>
        public static string GetDZZJZBFile()
        {
            // Preset path from PreAgreePath.
            return PreAgreePath.PreAgreeDZZJZBPath;
        }
        /// <summary>
        /// 返回emptyDZZJZBFile文件夹地址
        /// </summary>
        /// <returns></returns>
        public static string GetEmptyDZZJZBFile()
        {
            return PreAgreePath.PreAgreeEmptyDZZJZBPath;
        }
        /// <summary>
        /// 返回yjbaFilePath文件夹地址
        /// </summary>
        /// <returns></returns>
        public static string GetYJBAFilePath()
        {
            // A fixed subfolder of SystemConfig with no existence check or creation.
            return Path.Combine(QdPath.GetSystemConfigPath(), "园建预算模板");
        }
        /// <summary>
        /// 返回TempTbReportFile文件夹地址
        /// </summary>
        /// <returns></returns>
        public static string GetTempTbReportFile()
        {
            return PreAgreePath.PreAgreeTempTbReportPath;
        }

        #endregion

        #region 材价原
        public static string GetDalrenorDataPath()
        {
            return PreAgreePath.DalrenorDataPath;
        }
        #endregion

        #region 建筑总价

        /// <summary>
        /// 返回RyjInfoDbTmp文件夹地址
        /// </summary>
        /// <returns></returns>
        public static string GetRyjInfoDbTmp()
        {
            // Built by string concatenation. It gives the same location as combining SystemConfig
            // with RyjInfoDb.tmp, assuming the data path has no trailing separator.
            return QdPath.GetSystemDataPath() + "\\SystemConfig" + "\\RyjInfoDb.tmp";
        }
        #endregion

        #region 清单通则关键字配置文件
        /// <summary>
        /// 返回QDTZKeyWordFile文件夹地址
        /// </summary>
        /// <returns></returns>
        public static string GetQdTzKeyWordFile()
        {
            return PreAgreePath.PreAgreeQDTZKeyWord;
        }
        #endregion

        #region 建筑总价字段保存文件夹
        /// <summary>
        /// 返回jzzjSaveDocDir文件夹地址
        /// </summary>
        /// <returns></returns>
        public static string GetJzzjSaveDocDir()
        {
            // Lies under the user's documents path from HtFunc rather than SystemData; the folder
            // is not created here.
            return HtFunc.GetMyDocumentsPath() + "\\建筑总价字段保存文件";
        }
        #endregion

        #region 措施减耗和标准数据关系配置
        public static string GetCsDeMatchConfig()
        {
            // Preset path from PreAgreePath.
            return PreAgreePath.PreAgreeCsDeMatch;
        }
        #endregion
    }
}
