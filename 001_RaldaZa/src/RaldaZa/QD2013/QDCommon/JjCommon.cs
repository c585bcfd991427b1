/*
 * Holds process-wide pricing state: hooks and the account as public fields, the tax mode, and two
 * nesting counters that suppress saving and auto-calculation. Info-price extensions and
 * file-dialog filters are read from Cfg on every access, each with a literal fallback, and the
 * file-based getters choose between the standard and the "other" settings by how the file name
 * ends. Format is told either by extension alone or by reading the file in DetectXxjFormat, which
 * GetDownloadExtByContent combines with MapDownloadHintExt to pick a download extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.IO;
using RaldaZa.Web;
using System.Text.RegularExpressions;
using RaldaZa.Reflection;
using RaldaZa.Text;
using Microsoft.VisualBasic;
using RaldaZa.QD2013.Model;
using System.Runtime.Caching;
using RaldaZa.Mvc;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 计价公共类
    /// </summary>
    public static class JjCommon
    {
        #region 公共数据声明部分
        public static IUpdateBzSm UpdateBzSmIntf;
        public static IDoReportBzSm ReportBzSmIntf;
        public static IAuditReport AuditReportIntf=null;

        //计价相关信息
        public static JjAccount Account = null;
        //是否开启"保存"数据功能的标志
        private static int _saving = 0;
        //是否开启"自动计算"数据功能的标志
        private static int _autoCalcing = 0;
        //默认计税方式:一般
        public const GcPayTaxMode DefaultPayTaxMode = GcPayTaxMode.yb;
        /// <summary>
        /// Starts at the general mode; CurrentPayTaxMode and UseShdj read and write only this
        /// field.
        /// </summary>
        private static GcPayTaxMode payTaxMode = DefaultPayTaxMode;

        public static string TonBhRepRegStr = null;
        public static string TonLxRepRegStr;
        public static Regex TonBhRegex;
        public static Regex TonBhRepRegex;
        public static Regex TonLxRepRegex;

        public static bool IsChangeXXJ = false;
        #endregion

        /// <summary>
        /// 是否使用新格式的信息价数据文件。
        /// .xxj / .xxjp / .ppj / .jxtb 均视为新格式信息价数据文件。
        /// </summary>
        public static bool UseNewFormatXxjFile
        {
            get
            {
                // Exact, case-sensitive comparisons. If every Cfg call returns its fallback,
                // InfoPriceExtNameOfPPJ is ".ppj" and the result is true.
                return InfoPriceExtNameOfPPJ == ".ppj"
                    || InfoPriceExtName == ".xxj"
                    || InfoPriceExtName == ".xxjp"
                    || InfoPriceExtName == ".jxtb"
                    || OtherInfoPriceExtName == ".xxj"
                    || OtherInfoPriceExtName == ".xxjp"
                    || OtherInfoPriceExtName == ".jxtb"
                    || OtherInfoPriceExtNameOfJxtb == ".xxj"
                    || OtherInfoPriceExtNameOfJxtb == ".xxjp"
                    || OtherInfoPriceExtNameOfJxtb == ".jxtb";
            }
        }

        public static string InfoPriceExtNameOfPPJ
        {
            get
            {
                return Cfg.GetValue("LoadPlugDirForPPJ", ".ppj");
            }
        }

        public static string InfoPriceFilterOfPPJ
        {
            get
            {
                // Each label|pattern pair is one dialog entry; {0} and {1} become ".cjk" and
                // ".ppj". Here the new-format entry comes second, while InfoPriceFilter lists it
                // first, so a dialog that starts on the first entry opens with a different type
                // selected.
                return Cfg.GetValue("LoadFileFilterForPPJ", string.Format("市政价目库(*{0},*{1})|*{0};*{1}|寰宇新格式信息价(*.xxj,*.xxjp,*.jxtb)|*.xxj;*.xxjp;*.jxtb|寰宇老格式信息价(*.jyxx)|*.jyxx|{2}", ".cjk", ".ppj", Constant.SupportXxjFileFilter));
            }
        }

        public static string InfoPriceFilter
        {
            get
            {
                return Cfg.GetValue("LoadFileFilterForXxjk", string.Format("寰宇新格式信息价(*.xxj,*.xxjp,*.jxtb)|*.xxj;*.xxjp;*.jxtb|寰宇老格式信息价(*.jyxx)|*.jyxx|市政价目库(*{0},*{1})|*{0};*{1}|{2}", ".cjk", ".ppj", Constant.SupportXxjFileFilter));
            }
        }

        public static string OpositeInfoPriceFilter
        {
            get
            {
                // Without its own setting, this falls back to InfoPriceFilter, so by default both
                // filters are the same.
                return Cfg.GetValue("OpositeLoadFileFilterForXxjk", InfoPriceFilter);
            }
        }

        public static string GetOpositeInfoPriceFilter(string filter)
        {
            // Only one direction is applied: a match on the new-format label is swapped for the
            // old-format label, and only when none is found is the reverse tried. With no match
            // either way, the filter comes back unchanged.
            string ret = WinFormHelper.GetMatchValue(filter, "寰宇新格式", "寰宇老格式");
            if (!string.IsNullOrWhiteSpace(ret))
            {
                // Remove plus Insert at the first IndexOf position replaces only that occurrence,
                // whereas string.Replace would change every occurrence.
                int index = filter.IndexOf(ret);
                int len = ret.Length;
                string temp = filter.Remove(index, len);
                filter = temp.Insert(index, "寰宇老格式");
            }
            else
            {
                ret = WinFormHelper.GetMatchValue(filter, "寰宇老格式", "寰宇新格式");
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    int index = filter.IndexOf(ret);
                    int len = ret.Length;
                    string temp = filter.Remove(index, len);
                    filter = temp.Insert(index, "寰宇新格式");
                }
            }
            return filter;
        }

        public static string InfoPriceExtName
        {
            get
            {
                return Cfg.GetValue("LoadPlugDirForXxjk", ".xxj");
            }
        }

        public static string OtherInfoPriceExtName
        {
            get
            {
                return Cfg.GetValue("OtherLoadPlugDirForXxjk", ".jyxx");
            }
        }

        /// <summary>
        /// 加载用其他信息价数据文件扩展名
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string GetInfoPriceExtName(string file)
        {
            // The "other" extension is checked first, and both remaining branches return
            // InfoPriceExtName. With the fallbacks, "a.jyxx" gives ".jyxx" and "a.ppj" gives
            // ".xxj". EndsWith is case-sensitive, and a null file throws.
            if (!string.IsNullOrWhiteSpace(JjCommon.OtherInfoPriceExtName) && file.EndsWith(JjCommon.OtherInfoPriceExtName))
            {
                return JjCommon.OtherInfoPriceExtName;
            }
            else if (file.EndsWith(JjCommon.InfoPriceExtName))
            {
                return JjCommon.InfoPriceExtName;
            }
            else
            {
                return JjCommon.InfoPriceExtName;
            }
        }

        /// <summary>
        /// 加载用信息价数据文件过滤器
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string GetInfoPriceFilter(string file)
        {
            string ret = null;
            // Uses the same choice as GetInfoPriceExtName: a file ending in the "other" extension
            // gets OpositeInfoPriceFilter, and every other file gets InfoPriceFilter.
            if (!string.IsNullOrWhiteSpace(JjCommon.OtherInfoPriceExtName) && file.EndsWith(JjCommon.OtherInfoPriceExtName))
            {
                ret = JjCommon.OpositeInfoPriceFilter;
            }
            else if (file.EndsWith(JjCommon.InfoPriceExtName))
            {
                ret = JjCommon.InfoPriceFilter;
            }
            else
            {
                ret = JjCommon.InfoPriceFilter;
            }
            return ret;
        }

        ///
        /// 加载建筑图标件用信息价文件扩展名
        ///
        public static string InfoPriceExtNameOfJxtb
        {
            get
            {
                // Fallbacks are chained: first the Jxtb-specific key, then the general Xxjk key,
                // and only then ".xxj".
                return Cfg.GetValue("LoadPlugDirForJxtb", Cfg.GetValue("LoadPlugDirForXxjk", ".xxj"));
            }
        }

        ///
        /// 加载建筑图标件用其他信息价数据文件扩展名
        ///
        public static string OtherInfoPriceExtNameOfJxtb
        {
            get
            {
                return Cfg.GetValue("OtherLoadPlugDirForJxtb", Cfg.GetValue("OtherLoadPlugDirForXxjk", ".jyxx"));
            }
        }

        /// <summary>
        /// 建筑图标件用信息价文件过滤器
        /// </summary>
        public static string OtherInfoPriceOfJxtbFilter
        {
            get
            {
                // This getter and InfoPriceOfJxtbFilter read the same first key,
                // LoadFileFilterForJxtb, and differ only in their fallbacks: this one leads with
                // the new-format entry, the other with the municipal price library.
                return Cfg.GetValue("LoadFileFilterForJxtb",
                    Cfg.GetValue("OtherLoadFileFilterForXxjk", "云计价信息价库(*.xxj,*.xxjp,*.jxtb)|*.xxj;*.xxjp;*.jxtb|市政云计价信息价库(*.jyxx)|*.jyxx|市政价目库(*.ppj,*.cjk)|*.ppj;*.cjk"));
            }
        }

        /// <summary>
        /// 建筑图标件对位的信息价数据文件过滤器
        /// </summary>
        public static string InfoPriceOfJxtbFilter
        {
            get
            {
                return Cfg.GetValue("LoadFileFilterForJxtb",
                    Cfg.GetValue("LoadFileFilterForXxjk", "市政价目库(*.ppj,*.cjk)|*.ppj;*.cjk|云计价信息价库(*.xxj,*.xxjp,*.jxtb)|*.xxj;*.xxjp;*.jxtb|市政云计价信息价库(*.jyxx)|*.jyxx"));
            }
        }

        public static string GetInfoPriceExtNameOfJxtb(string file)
        {
            // Follows the same pattern as GetInfoPriceExtName, using the Jxtb settings instead of
            // the general ones.
            if (!string.IsNullOrWhiteSpace(JjCommon.OtherInfoPriceExtNameOfJxtb) && file.EndsWith(JjCommon.OtherInfoPriceExtNameOfJxtb))
            {
                return JjCommon.OtherInfoPriceExtNameOfJxtb;
            }
            else if (file.EndsWith(JjCommon.InfoPriceExtNameOfJxtb))
            {
                return JjCommon.InfoPriceExtNameOfJxtb;
            }
            else
            {
                return JjCommon.InfoPriceExtNameOfJxtb;
            }
        }

        public static string GetInfoPriceOfJxtbFilter(string file)
        {
            string ret = null;
            if (!string.IsNullOrWhiteSpace(JjCommon.OtherInfoPriceExtNameOfJxtb) && file.EndsWith(JjCommon.OtherInfoPriceExtNameOfJxtb))
            {
                ret = JjCommon.OtherInfoPriceOfJxtbFilter;
            }
            else if (file.EndsWith(JjCommon.InfoPriceExtNameOfJxtb))
            {
                ret = JjCommon.InfoPriceOfJxtbFilter;
            }
            else
            {
                ret = JjCommon.InfoPriceOfJxtbFilter;
            }
            return ret;
        }

        /// <summary>
        /// 获取 Access 型信息价数据文件扩展名
        /// </summary>
        /// <returns></returns>
        public static string GetAccessInfoPriceExtName(bool forJxtb = false)
        {
            var ext = InfoPriceExtNameOfPPJ;
            // A blank configured value falls back to ".ppj" on both paths.
            return string.IsNullOrWhiteSpace(ext) ? ".ppj" : ext;
        }

        /// <summary>
        /// 获取当前启用的新格式信息价数据文件扩展名列表
        /// </summary>
        public static IList<string> GetNewFormatCompatExtNames(bool forJxtb = false)
        {
            // Returns a one-element array, so Add or Remove on the returned IList throws
            // NotSupportedException.
            return new[] { forJxtb ? InfoPriceExtNameOfJxtb : InfoPriceExtName };
        }

        /// <summary>
        /// 返回当前环境下扩展名匹配的优先级顺序，供外部解析/兼容处理使用。
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetResolveExtNameOrder(bool forJxtb = false)
        {
            // Gives the same single-entry list as GetNewFormatCompatExtNames, so the priority
            // order holds one extension.
            return GetNewFormatCompatExtNames(forJxtb);
        }

        /// <summary>
        /// 判断传入扩展名是否属于 Access 型信息价数据文件格式
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public static bool IsAccessInfoPriceExt(string ext)
        {
            // Exact, case-sensitive comparison that includes the dot: ".PPJ" and "ppj" do not
            // match, unlike DetectXxjFormat, which lowercases first.
            return ext == ".cjk" || ext == ".ppj";
        }

        /// <summary>
        /// 判断传入扩展名是否属于 sqlite 型信息价数据文件格式
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public static bool IsSqliteInfoPriceExt(string ext)
        {
            return ext == ".xxj" || ext == ".xxjp" || ext == ".jxtb";
        }

        /// <summary>
        /// 判断传入扩展名是否既不属于 Access 型也不属于 sqlite 型信息价数据文件格式。
        /// 此方法不做磁盘查找，仅按扩展名识别。
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public static bool IsBinInfoPriceExt(string ext)
        {
            // Any other string counts as bin, including null, empty, ".jyxx" and an upper-case
            // ".XXJ".
            return !IsAccessInfoPriceExt(ext) && !IsSqliteInfoPriceExt(ext);
        }

        /// <summary>
        /// 根据数据库文件判断当前的信息价数据文件格式
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static XxjStorageFormat DetectXxjFormat(string dbPath)
        {
            try
            {
                // A blank path returns None without touching the disk.
                if (string.IsNullOrWhiteSpace(dbPath))
                {
                    return XxjStorageFormat.None;
                }

                // The extension is lowercased, so ".PPJ" and ".Cjk" count as Access, and for those
                // the file content is never read.
                string ext = System.IO.Path.GetExtension(dbPath).ToLower();
                if (ext == ".ppj" || ext == ".cjk")
                {
                    return XxjStorageFormat.Access;
                }

                string text = MyFunForm.FileToStr(dbPath);
                // The Zstd marker is tested before decryption, so decrypted content is only
                // checked for the SQLite header and can never come back as Zstd.
                if (text.StartsWith(Constant.Zstd))
                {
                    return XxjStorageFormat.Zstd;
                }

                if (text.StartsWith(Constant.Encrypto))
                {
                    text = SecurityHelper.AesDecrypt(text.Substring(Constant.Encrypto.Length));
                }

                // "SQLite format 3" is how the standard SQLite database file header begins.
                if (text.StartsWith("SQLite format 3"))
                {
                    return XxjStorageFormat.Sqlite;
                }

                return XxjStorageFormat.None;
            }
            catch
            {
            }
            // Any exception thrown while reading or decrypting is swallowed, and the method
            // reports None.
            return XxjStorageFormat.None;
        }

        /// <summary>
        /// 获取当前配置的信息价数据文件存储格式
        /// </summary>
        /// <returns></returns>
        public static XxjStorageFormat GetConfiguredXxjFormat()
        {
            // Returns Zstd every time; no setting is read.
            return XxjStorageFormat.Zstd;
        }

        /// <summary>
        /// 根据文件内容获取下载文件应使用的扩展名
        /// </summary>
        /// <param name="dataFile"></param>
        /// <param name="forJxtb"></param>
        /// <param name="hintExt"></param>
        /// <returns></returns>
        public static string GetDownloadExtByContent(string dataFile, bool forJxtb, string hintExt = null)
        {
            // A blank or missing file skips detection and is treated as format None.
            bool exists = !string.IsNullOrWhiteSpace(dataFile) && File.Exists(dataFile);
            XxjStorageFormat fmt = exists ? DetectXxjFormat(dataFile) : XxjStorageFormat.None;
            var xxjExt = forJxtb ? InfoPriceExtNameOfJxtb : InfoPriceExtName;

            if (fmt == XxjStorageFormat.Access)
            {
                // For Access content both branches give the same result, so hintExt does not
                // matter: ".ppj", or InfoPriceExtNameOfPPJ when forJxtb is set.
                if (!string.IsNullOrWhiteSpace(hintExt))
                {
                    string expected = forJxtb ? InfoPriceExtNameOfPPJ : ".ppj";
                    return expected;
                }

                return forJxtb ? InfoPriceExtNameOfPPJ : ".ppj";
            }

            // For Sqlite or Zstd content, a hint takes precedence over the configured new-format
            // extension.
            if (fmt != XxjStorageFormat.None)
            {
                if (!string.IsNullOrWhiteSpace(hintExt))
                {
                    string mapped = MapDownloadHintExt(hintExt, forJxtb);
                    return mapped;
                }
                return xxjExt;
            }

            // Example: a missing file with hint "cjk" and forJxtb false goes through
            // MapDownloadHintExt and returns ".ppj".
            return string.IsNullOrWhiteSpace(hintExt) ? xxjExt : MapDownloadHintExt(hintExt, forJxtb);
        }

        /// <summary>
        /// 将下载提示扩展名（.ppj/.cjk/.xxj/.jxtb）映射为信息价数据文件扩展名
        /// </summary>
        /// <param name="hintExt"></param>
        /// <param name="forJxtb"></param>
        /// <returns></returns>
        private static string MapDownloadHintExt(string hintExt, bool forJxtb)
        {
            if (string.IsNullOrWhiteSpace(hintExt))
            {
                return forJxtb ? InfoPriceExtNameOfJxtb : InfoPriceExtName;
            }

            // Leading dots are removed and the key lowercased, so ".JXTB" becomes "jxtb" and maps
            // to ".jxtb" whatever forJxtb is.
            string key = hintExt.TrimStart('.').ToLower();

            if (key == "ppj" || key == "cjk")
            {
                return forJxtb ? InfoPriceExtNameOfPPJ : ".ppj";
            }
            if (key == "jxtb")
            {
                return ".jxtb";
            }

            if (key == "xxj" || key == "xxjp")
            {
                return forJxtb ? InfoPriceExtNameOfJxtb : InfoPriceExtName;
            }

            // An unknown hint is returned with its original case and one leading dot added if
            // absent, so "zip" becomes ".zip".
            return hintExt.StartsWith(".") ? hintExt : "." + hintExt;
        }

        /// <summary>
        /// 加载插件数据文件扩展名
        /// </summary>
        public static string LoadPlugDirName
        {
            get
            {
                return Cfg.GetValue("LoadPlugDirForPPJ_Value", ".xxj");
            }
        }

        /// <summary>
        /// 加载插件数据文件扩展名
        /// </summary>
        public static string LoadXmPlugDirName
        {
            get
            {
                return Cfg.GetValue("LoadPlugDirForPPJ_XQ_Value", ".xxj");
            }
        }

        /// <summary>
        /// 登录账户名
        /// </summary>
        public static string LoginAccountName
        {
            // Read from a cookie on each access; IsLogin treats any non-blank value as logged in.
            get { return WebHelper.GetCookies(Constant.DALRENORApp, Constant.DALRENORAccount); }
        }

        /// <summary>
        /// 是否已登录
        /// </summary>
        public static bool IsLogin
        {
            get
            {
                return !string.IsNullOrWhiteSpace(LoginAccountName);
            }
        }

        /// <summary>
        /// 加锁
        ///     禁止保存文件操作
        ///     锁定有利于解决多个操作数据文件操作造成的冲突问题
        /// </summary>
        public static void LockSave()
        {
            // The lock nests: two LockSave calls need two UnLockSave calls before IsLockSave turns
            // false.
            ++_saving;
        }

        /// <summary>
        /// 解锁
        ///     允许保存文件操作
        ///     锁定有利于解决多个操作数据文件操作造成的冲突问题
        /// </summary>
        public static void UnLockSave()
        {
            --_saving;
            // Clamping keeps surplus unlocks harmless: at 0 an UnLockSave gives -1, which is reset
            // to 0, so one later LockSave locks again.
            if (_saving <= 0)
            {
                _saving = 0;
            }
        }

        /// <summary>
        /// 是否锁
        /// </summary>
        public static bool IsLockSave
        {
            get { return _saving > 0; }
        }

        /// <summary>
        /// 加锁
        ///     禁止自动计算操作
        /// </summary>
        public static void LockAutoCalc()
        {
            // Nests and clamps the same way as the save counter, but separately from it.
            ++_autoCalcing;
        }

        /// <summary>
        /// 解锁
        ///     允许自动计算操作
        /// </summary>
        public static void UnLockAutoCalc()
        {
            --_autoCalcing;
            if (_autoCalcing <= 0)
            {
                _autoCalcing = 0;
            }
        }

        /// <summary>
        /// 是否锁
        /// </summary>
        public static bool IsLockAutoCalc
        {
            get { return _autoCalcing > 0; }
        }

        /// <summary>
        /// 计价模式
        ///     默认为一般计税方式
        /// </summary>
        public static GcPayTaxMode CurrentPayTaxMode
        {
            get { return payTaxMode; }
            set { payTaxMode = value; }
        }

        /// <summary>
        /// 是否是属于实物量模式
        /// </summary>
        /// <returns></returns>
        public static bool UseShdj()
        {
            // True only in the shdj tax mode; every other mode gives false.
            return CurrentPayTaxMode == GcPayTaxMode.shdj;
        }

        /// <summary>
        /// 获取替换同型号定额的新的所属定额名字
        /// </summary>
        /// <returns></returns>
        public static string GetNewDeMcByTonTz(string srcDeMc, string tonClMcgg)
        {
            if (string.IsNullOrWhiteSpace(srcDeMc) || string.IsNullOrWhiteSpace(tonClMcgg))
            {
                // A blank source name or a blank new name leaves the source name unchanged.
                return srcDeMc;
            }

            int index = srcDeMc.IndexOf(Constant.LBCHAR);
            string newDeMc = string.Empty;
            // Index must be greater than 0, so a name that starts with LBCHAR, or has no LBCHAR,
            // returns an empty string, not srcDeMc. Otherwise the text before the first LBCHAR is
            // replaced: "X" + LBCHAR + "rest" with "Y" gives "Y" + LBCHAR + "rest".
            if (index > 0)
            {
                newDeMc = string.Format("{0}{1}{2}", tonClMcgg, Constant.LBCHAR, srcDeMc.Substring(index + 1));
            }
            return newDeMc;
        }

        /// <summary>
        /// 是否包含字符串 且 忽略空值
        /// </summary>
        public static bool IsContainsExceptNull(this string stra, string strb, bool isNullRet = false)
        {
            // Without this guard an empty strb would make Contains return true; here either side
            // being null or empty returns isNullRet.
            if (string.IsNullOrEmpty(stra) || string.IsNullOrEmpty(strb))
            {
                return isNullRet;
            }

            return stra.Contains(strb);
        }

        /// <summary>
        /// 判断是否 sqlite 格式 xxj 文件（磁盘物理文件）
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static bool IsSqliteXxjFile(string dbPath)
        {
            // Reads the file, so a missing or unreadable path gives false, through DetectXxjFormat
            // returning None.
            return DetectXxjFormat(dbPath) == XxjStorageFormat.Sqlite;
        }

        /// <summary>
        /// 判断是否 sqlite 格式（IsSqliteXxjFile 的别名）
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static bool IsSqlite(string dbPath)
        {
            return IsSqliteXxjFile(dbPath);
        }

        /// <summary>
        /// 判断是否 Zstd 格式 xxj 文件（磁盘物理文件）
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static bool IsBinXxj(string dbPath)
        {
            // Tests for Zstd content on disk, unlike IsBinInfoPriceExt, which only looks at the
            // extension.
            return DetectXxjFormat(dbPath) == XxjStorageFormat.Zstd;
        }
    }
}
