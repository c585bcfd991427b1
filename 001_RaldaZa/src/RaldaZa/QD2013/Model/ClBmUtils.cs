/*
 * Static helpers for material codes: they classify a code by its length and prefix, split it into
 * a head and a three-digit sequence number, translate it between code schemes through lookup
 * tables, and compare or range-check codes. The lookup objects (FjClbm2BmHelper, Clbm2FjBmHelper,
 * ClBm12To15BmHelper, BhConfig) are built and loaded from files the first time they are read. They
 * are then shared by every caller for the life of the process. Most splitting methods expect a
 * 15-character code whose last three characters are the sequence number, and they throw when the
 * length is wrong. Descriptions are looked up in BmDefManage definitions keyed by the first eight
 * characters of the code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using RaldaZa.QD2013.Json;
using RaldaZa.QD2013.Log;
using RaldaZa.QD2013.Model.ClInfoModels;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料编码工具
    /// 201701起用
    /// 1    005001001    014B1    010101    14
    /// 1    005001002    005A1    010276    10
    /// 1    005001003    014C3    010101    14
    /// 1    005001004    014C2    010070    14
    /// 1    005001005    014C11J  010305    14
    /// 1    005001006    014C4    010022    11
    /// 1    005001007    014C5    010164    11
    /// 1    005001008    014J1    01270010  14
    /// 1    005001009    014J2    01290040  13
    /// 2    004001001    016B2    010268    10
    /// 2    004001003    003C1J   010275001 8
    /// 2    004001003    004A1    010262    8
    /// 2    004001004    005A2    010108020 10
    /// 2    004001005    005A3    010108010 10
    /// 材料表显示编码
    /// 1当部信息自选      市场价 不显示编码
    /// 2当部信息自选      编码 002名称规格
    /// 3信息埴入设备     编码为人材机库编码 2 名称规格
    /// </summary>
    public static class ClBmUtils
    {

        /// <summary>
        /// Loaded from DJFjClbm.xml on first read and reused afterwards. If loading fails,
        /// FjClbmDyHelper logs the error and keeps whatever entries it had read, so lookups return
        /// null instead of throwing.
        /// </summary>
        public static FjClbmDyHelper FjClbm2BmHelper
        {
            get {
                if (_fjClbm2BmHelper == null)
                {
                    _fjClbm2BmHelper = new FjClbmDyHelper(Path.Combine(WorkEnvironment.WzpPath, "wzpFiles", "DJFjClbm.xml"));
                }
                return _fjClbm2BmHelper;
            }
        }

        /// <summary>
        /// Same lazy pattern as FjClbm2BmHelper, but it reads the DJClbm2Fj table, which Clbm2FjBm
        /// uses.
        /// </summary>
        public static FjClbmDyHelper Clbm2FjBmHelper
        {
            get {
                if (_clbm2FjBmHelper == null)
                {
                    _clbm2FjBmHelper = new FjClbmDyHelper(Path.Combine(WorkEnvironment.WzpPath, "wzpFiles", "DJClbm2Fj"));
                }
                return _clbm2FjBmHelper;
            }
        }

        private static FjClbmDyHelper _fjClbm2BmHelper;
        private static FjClbmDyHelper _clbm2FjBmHelper;
        private static ClBmCodeHelper _clbm12To15BmHelper;
        /// <summary>
        /// Created once and loaded from the ClBm2TEx file under wzpFiles. ToNewBm checks this table
        /// before any other.
        /// </summary>
        public static ClBmCodeHelper ClBm12To15BmHelper
        {
            get {
                if (_clbm12To15BmHelper == null)
                {
                    _clbm12To15BmHelper = new ClBmCodeHelper();
                    _clbm12To15BmHelper.Load(Path.Combine(WorkEnvironment.WzpPath,"wzpFiles","ClBm2TEx.cs"));
                }
                return _clbm12To15BmHelper;
            }
        }

        /// <summary>
        /// 根据材料编号获取的材料信息
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public static string GetInfoBh(string bh)
        {
            // Keeps the first nine characters. A code shorter than nine throws
            // ArgumentOutOfRangeException, and null throws NullReferenceException.
            return bh.Substring(0, 9);
        }

        /// <summary>
        /// 将15位材料编号 转换为新材料编号(202302)
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public static string ToNewBm(string bh)
        {
            // Three lookups run in order, and the first non-blank hit wins: the whole code in
            // ClBm12To15BmHelper, the whole code in FjClbm2BmHelper, then the first twelve
            // characters in FjClbm2BmHelper. If none of them matches, bh is returned unchanged.
            var result = ClBm12To15BmHelper.GetInfoBm(bh);
            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }
            var infobh = FjClbm2BmHelper.GetBm(bh);
            if (!string.IsNullOrWhiteSpace(infobh))
            {
                return infobh;
            }
            // This step needs at least 15 characters, because Substring(12, 3) reads the original
            // tail. For example, if the first twelve characters map to N, a code ending in 002
            // becomes N + "002". A shorter code that missed both earlier lookups throws here.
            infobh = FjClbm2BmHelper.GetBm(bh.Substring(0,12));
            if (!string.IsNullOrWhiteSpace(infobh))
            {
                return infobh + bh.Substring(12, 3);
            }
            return bh;
        }

        /// <summary>
        /// 材料编码转换
        /// </summary>
        /// <param name="clbh"></param>
        /// <returns></returns>
        public static string Clbm2FjBm(string clbh)
        {
            // Returns null when clbh is not in the table, and a null clbh throws from
            // Dictionary.TryGetValue.
            return Clbm2FjBmHelper.GetBm(clbh);
        }


        /// <summary>
        /// 材料编码转换
        /// </summary>
        /// <param name="clbh"></param>
        /// <returns></returns>
        public static string FjBm2ClBm(string clbh)
        {
            // Behaves the same way against the DJFjClbm table, which ToNewBm also uses.
            return FjClbm2BmHelper.GetBm(clbh);
        }


        /// <summary>
        /// 是否工程材料编码
        /// 工程材料编码不调整前缀
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static bool IsGcClBm(string bm)
        {
            // Only 15-character codes can qualify. A 15-character code starting "02" is true, one
            // starting "01" is false, and a 12-character code is always false.
            if (bm.Length != 15)
            {
                return false;
            }

            return !bm.StartsWith("01");
        }

        /// <summary>
        /// 转成新编码时 旧编码的xh可能小于100 转换后不满足编码规则 
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static int GetXh(string bm)
        {
            // Returns 0 unless the code has at least 15 characters and all of them are digits. The
            // sequence is read from zero-based positions 12–14, so a 16-character code gives its
            // middle digits, not its tail. Values 0–99 also come back as 0: a code ending in 001
            // gives 0, and one ending in 120 gives 120.
            if (bm.IsNullOrEmpty() ||
                !(bm.Length >= 15 && Regex.IsMatch(bm, "^\\d+$")))
            {
                return 0;
            }
            var xh= int.Parse(bm.Substring(12, 3));
            if (xh> 99)
            {
                return xh;
            }
            return 0;
        }


        /// <summary>
        /// The first two characters become the order: "05…" gives 5, and a non-numeric head such as
        /// "qt" gives 40. A code shorter than two characters throws from Substring.
        /// </summary>
        public static int GetClOrder(string bm)
        {
            //材料字轮序号
            var code = bm.Substring(0, 2);
            int res = 0;
            if (int.TryParse(code, out res))
            {
                return res;
            }

            return 40;
        }

        /// <summary>
        /// The GC test runs first, so a 15-character code reaches the prefix tests only when it
        /// starts with "01", and that always gives RGF. The other prefix rules therefore matter
        /// only for codes of other lengths. A code shorter than three characters throws from
        /// Substring(0, 3).
        /// </summary>
        public static string GetClLbBM(string bm)
        {
            if (IsGcClBm(bm))
            {
                return GlConst.GC;
            }
            var bmhead = bm.Substring(0, 3);
            var item = bmhead.Substring(0, 2);

            if (item == "01" || item == "02" || item == "03" 
                || item == "09" || item=="10"||item=="14"
                )
            {
                return GlConst.RGF;
            }
            else if (bmhead == "04B" || (item == "04" && bmhead!="004")
                                     || item == "05" || item == "07")
            {
                return GlConst.JX;
            }

            return GlConst.ZC;
        }

        /// <summary>
        /// 获取一级编号
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static string GetYbh(string bm)
        {
            // The head length depends on the kind of code. A 15-character code not starting "01"
            // keeps 8 characters, any other code of nine or more keeps 9, and a code shorter than
            // nine gives an empty string.
            if (bm.Length < 9)
            {
                return string.Empty;
            }
            //工程材料
            if (IsGcClBm(bm))
            {
                return bm.Substring(0, 8);
            }
            return bm.Substring(0, 9);
        }


        /// <summary>
        /// 判断两个编码是否使用相同一级编码
        /// </summary>
        /// <param name="bm1"></param>
        /// <param name="bm2"></param>
        /// <returns></returns>
        public static bool SameYbm(string bm1, string bm2)
        {

            // Only bm1 decides whether 8 or 9 characters are compared, and bm2 is cut to the same
            // length.
            if (bm1.Length < 9 || bm2.Length < 9)
            {
                return false;
            }
            //工程材料
            if (IsGcClBm(bm1))
            {
                return bm1.Substring(0, 8) == bm2.Substring(0, 8);
            }
            return bm1.Substring(0, 9) == bm2.Substring(0, 9);
        }

        /// <summary>
        /// 根据编码 获取字冠和信息代码
        /// 10 01010001 002
        /// 13位 26 1 1230001001
        /// 15 SUM 01 01010001001
        /// </summary>
        /// <param name="bm"></param>
        /// <param name="ybm"></param>
        /// <param name="xh"></param>
        /// <returns></returns>
        public static bool DivClbm(string bm, ref string ybm, ref int xh)
        {
            // The trimmed code is split into its last three characters, which must parse as an
            // integer into xh, and everything before them, which goes into ybm. For "01010001002",
            // ybm becomes "01010001". If the tail does not parse, xh is set to 0, ybm is cleared
            // and false is returned.
            if (!int.TryParse(bm.SafeTrim().Right(3), out xh))
            {
                xh = 0;
                ybm = string.Empty;
                return false;
            }

            var trimmed = bm.SafeTrim();
            // Guards codes shorter than three characters whose tail still parsed; they get an
            // empty ybm.
            ybm = trimmed.Length >= 3 ? trimmed.Remove(trimmed.Length - 3, 3) : string.Empty;
            return true;
        }

        private static GljBhConfig _bhConfig;

        /// <summary>
        /// Built once. It reads gljbhrule.xml from the app data folder, or else from Common under
        /// the install directory. If neither file exists the config keeps its defaults but is still
        /// cached, so a file added later is not read until the process restarts.
        /// </summary>
        public static GljBhConfig BhConfig
        {
            get {
                if (_bhConfig == null)
                {
                    _bhConfig = new GljBhConfig();

                    var xmlfile = Path.Combine(WorkEnvironment.AppDataPath, "gljbhrule.xml");
                    if (File.Exists(xmlfile))
                    {
                        _bhConfig.Load(File.ReadAllText(xmlfile));
                    }
                    else
                    {
                        //Common 目录
                        xmlfile =  Path.Combine(AppConfigHelper.AppInstallDir, "Common", "gljbhrule.xml");
                        if (File.Exists(xmlfile))
                        {
                            _bhConfig.Load(File.ReadAllText(xmlfile));
                        }
                    }
                }

                return _bhConfig;
            }
        }

        private static HashSet<string> _customclbhs;
        /// <summary>
        /// Every pattern in BhConfig.CstClBhs is formatted with the integer of every CustomClLx
        /// value, so a pattern with a {0} placeholder gives one entry per enum value. Duplicates
        /// collapse in the set. The set is built once, from BhConfig as it was first loaded.
        /// </summary>
        public static HashSet<string> Customclbhs {
            get {
                if (_customclbhs == null)
                {
                    _customclbhs = new HashSet<string>();
                    BhConfig.CstClBhs.ForEach(c =>
                                              EnumUtil.GetEnumValues<CustomClLx>().ForEach(l =>
                                                                                           _customclbhs.Add(
                                                                                                            string.Format(c, (int)l))));
                }
                return _customclbhs;
            }
        }



        /// <summary>
        /// These fallback codes are what GetCustomDefClbh and GetCustomClbh (for Undefined) return.
        /// The fields are public and writable, so assigning one changes those results everywhere.
        /// </summary>
        public static string DefQtJxBh = "qtjx";
        public static string DefQtRgBh = "qtrg";
        public static string DefQtClBh = "qtcl";

        public static string GetCustomDefClbh(CustomClLx clLx)
        {
            // Rg and Jx get their own fallbacks; every other value, Undefined included, gets the
            // qtcl code.
            switch (clLx)
            {
                case CustomClLx.Rg:
                    return DefQtRgBh;
                case CustomClLx.Jx:
                    return DefQtJxBh;
                default:
                    return DefQtClBh;
            }
        }

        public static string GetCustomClbh(CustomClLx clLx)
        {
            // Undefined is logged as a warning and answered with the default material code, with
            // no search.
            if (clLx == CustomClLx.Undefined)
            {
                FrmLog.One.AddWrn("GetCustomClbh",()=>"非法材料的类型");
                return DefQtClBh;
            }

            // Chooses among the configured patterns by matching their tail against the enum's
            // integer as text.
            var bh = BhConfig.CstClBhs.FindCustomCode(c => c.EndsWith(((int)clLx).ToString()));

            return bh;
        }


        /// <summary>
        /// Equal strings match at once, and two nulls count as equal. Otherwise the codes count as
        /// the same when a single configured custom pattern, used as a regular expression, matches
        /// both of them.
        /// </summary>
        public static bool IsSameClBh(string bh1, string bh2)
        {
            if (bh1 == bh2)
            {
                return true;
            }

            var customs = BhConfig.CstClBhs;
            foreach (var str in customs)
            {
                var str2 = str;
                if (bh1.Match(c => Regex.IsMatch(c, str2)) && bh2.Match(c => Regex.IsMatch(c, str2)))
                {
                    return true;
                }
            }

            return false;
        }

        #region 新编码分解

        public static string GetBhOfTop12(string bh)
        {
            // Accepts only 15-character codes and returns the first twelve. Any other input, null
            // included, throws InvalidOperationException with the bad value in the message.
            if (string.IsNullOrEmpty(bh) || bh.Length != 15)
            {
                throw new InvalidOperationException("非法定额编号:"+bh);
            }
            return bh.Substring(0, 12);
        }

        /// <summary>
        /// 通过15位编号得到工程材料编码
        /// </summary>
        /// <returns></returns>
        public static string GetGcClbh(string bh)
        {
            // Uses the same 15-character guard as GetBhOfTop12, but returns the eight-character
            // head.
            if (string.IsNullOrEmpty(bh)||bh.Length != 15)
            {
                throw new InvalidOperationException("非法材料编号:" + bh);
            }
            return bh.Substring(0, 8);
        }

        /// <summary>
        /// 12 15位编码取序号
        /// </summary>
        /// <returns></returns>
        public static int GetClBhLastThreeNum(string bh)
        {
            // Reads the last three characters whatever the length. A non-numeric tail gives 0, but
            // a code shorter than three characters, or null, throws.
            int num;
            return int.TryParse(bh.Substring(bh.Length - 3, 3), out num) ? num : 0;
        }

        /// <summary>
        /// 用15位码得到 材料编号  材料编码  序号
        /// </summary>
        /// <returns></returns>
        public static void DivCxClBm(string bh, out string clbh, out string clinfobh)
        {
            // clinfobh is always the first twelve characters; only the length of clbh depends on
            // the prefix.
            if (bh.Length != 15)
            {
                throw new InvalidOperationException("错误的材料编号" + bh);
            }

            // For example, a code starting "2001" gives a nine-character clbh, and one starting
            // "2002" gives an eight-character clbh.
            var clflag = bh.Substring(0, 4);

            var flx = "2001,4001,3001,3002";
            // The four-character prefix is compared with each comma-separated item of the list.
            // A match takes a 9-character head, otherwise the head is 8.
            if (Array.IndexOf(flx.Split(','), clflag) < 0)
            {
                clbh = bh.Substring(0, 8);
            }
            else
            {
                clbh = bh.Substring(0, 9);
            }
            clinfobh = bh.Substring(0,12);
        }


        /// <summary>
        /// 20位定额编码获取材料编码
        /// </summary>
        /// <returns></returns>
        public static string GetGcClbhByDeBh(string debh)
        {
            // Null, empty or shorter-than-eight input is returned unchanged, so the result is not
            // always eight characters long.
            if (debh.IsNullOrEmpty() || debh.Length < 8)
            {
                return debh;
            }
            var gcclbh = debh.Substring(0, 8);
            return gcclbh;
        }


        #endregion

        #region 材料型号规格 3回

        /// <summary>
        /// 用hs设置标志
        /// </summary>
        /// <returns></returns>
        public static string GetMaterialCC(IXxClInfo item)
        {
            // A ClInfo7 item is shown as hs property 1, the character 号, then property 0. Other
            // items fall back to their string form through SafeToString.
            if (item is ClInfo7)
            {
                return item.GetHsProp(1) + "号" + item.GetHsProp(0);
            }

            return item.SafeToString();

        }

        public static string GetMaterialCC(IMaterialData item)
        {
            // Works like the IXxClInfo overload, but it calls ToString directly, so a null item
            // throws here.
            if (item is ClInfo7)
            {
                return item.GetHsProp(1) + "号" + item.GetHsProp(0);
            }

            return item.ToString();
        }

        private static string InfoBhDesc22(string infobh)
        {
            // Finds the definition by the eight-character head and asks it, cast to IGljBhDefAdv,
            // for the description of the whole code. A definition of another kind throws
            // InvalidCastException.
            if (infobh.Length != 15)
            {
                throw new InvalidOperationException("错误的材料信息编号!");
            }
            var gcclbh = infobh.Substring(0, 8);
            return ((IGljBhDefAdv)BmDefManage.DefAdv.GetDef(gcclbh).Def).GetBhAttr(infobh).Desc;
        }
        private static string InfoBhDesc23(string infobh)
        {
            if (infobh.Length != 15)
            {
                throw new InvalidOperationException("错误的材料信息编号!");
            }
            var clbh = infobh.Substring(0, 8);
            // Does the same lookup as InfoBhDesc22, but casts the definition to IClBmDef.
            var cldef = (IClBmDef) BmDefManage.DefAdv.GetDef(clbh).Def;
            //除了周转材料不匹配  因为不同材质的周转材料编码相同
            if (clbh == "02003003")
            {
                return cldef.SpecString;
            }
            return cldef.GetBhAttr(infobh).Desc;
        }

        public static string InfoBhDesc(string infobh)
        {
            // Returns empty unless the text contains fifteen digits in a row. The pattern is not
            // anchored, so a 16-digit string passes and then throws at the length check, while
            // "abc" returns empty.
            if (string.IsNullOrEmpty(infobh)
                || !Regex.IsMatch(infobh, "[\\d]{15}"))
            {
                return string.Empty;
            }
            if (infobh.Length != 15)
            {
                throw new InvalidOperationException("错误的材料信息编号!");
            }
            // The four heads tested below use InfoBhDesc23 (IClBmDef), and every other head uses
            // InfoBhDesc22 (IGljBhDefAdv). A head whose definition only implements IClBmDef must
            // be added to this list.
            var gcclbh = infobh.Substring(0, 8);
           
            if (gcclbh == "02003003")
            {
                return InfoBhDesc23(infobh);
            }

            if (gcclbh == "01010143")
            {
                return InfoBhDesc23(infobh);
            }

            if (gcclbh == "04003001")
            {
                return InfoBhDesc23(infobh);
            }

            if (gcclbh == "04003003")
            {
                return InfoBhDesc23(infobh);
            }
            
            return InfoBhDesc22(infobh);
        }

        public static string ChangeInfoPpjBh(string infobh)
        {
            // Requires 15 characters, then hands the code to the IGljBhDefAdv definition found by
            // its eight-character head.
            if (infobh.Length != 15)
            {
                throw new InvalidOperationException("错误的材料信息编号!");
            }
            var gcclbh = infobh.Substring(0, 8);
            return ((IGljBhDefAdv)BmDefManage.DefAdv.GetDef(gcclbh).Def).ChangeInfoPpjBh(infobh);
        }


        private static string InfoBhDesc20(string infobh)
        {
            if (infobh.Length != 15)
            {
                throw new InvalidOperationException("错误的材料信息编号!");
            }
            var gcclbh = infobh.Substring(0, 8);

            // Calls GetBhAttr on Def directly, without casting it to an interface.
            return BmDefManage.DefAdv.GetDef(gcclbh).Def.GetBhAttr(infobh).Desc;
        }
        #endregion



        /// <summary>
        /// 资源表定额编号在范围之内
        /// </summary>
        /// <param name="bh">要判断的编号</param>
        /// <param name="startBh">范围编号起始</param>
        /// <param name="endBh">范围编号结束</param>
        /// <returns></returns>
        public static bool BmInRange(string bh, string startBh, string endBh)
        {
            // An empty end means an exact match with startBh. Otherwise the range is inclusive and
            // uses culture-sensitive string order, not numeric order, so "9" sorts after "10".
            if (endBh.IsNullOrEmpty())
            {
                return bh == startBh;
            }
            return Comparer<string>.Default.Compare(bh, startBh) >= 0
                   && Comparer<string>.Default.Compare(bh, endBh) <= 0;
        }


        public static bool BmInRange(string bh, string rangeStr)
        {
            // Commas and dashes both split the string, and empty parts are dropped. A single value
            // is a prefix test, "0101-0199" is an inclusive range, and any third value is ignored.
            // An empty rangeStr leaves no values, so values[0] throws.
            var values = rangeStr.Split(new[] {',', '-'}, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length == 1)
            {
                return bh.StartsWith(values[0]);
            }

            return BmInRange(bh, values[0], values[1]);
        }

        /// <summary>
        /// 设备的机构编码要和 DE(XM)的机构编码相同
        /// </summary>
        /// <param name="jgbm"></param>
        /// <param name="clbh"></param>
        /// <returns></returns>
        public static string GetJgbm(string jgbm, string clbh)
        {
            // An empty jgbm, or the value "100", is replaced by the rule DeBmUtils.GetRationByBh
            // finds for clbh; any other jgbm is kept.
            if (jgbm.IsNullOrEmpty()||jgbm=="100"||jgbm.IsNullOrEmpty())
            {
                return DeBmUtils.GetRationByBh(clbh);
            }
            return jgbm;
        }

        /// <summary>
        ///  "007rgjj", 
        /// "007jxjj",
        /// "007sbjj",
        /// "007zlj" 
        /// </summary>
        /// <param name="clbh"></param>
        /// <returns></returns>
        public static bool IsQtClBh(string clbh)
        {
            return CtrlNameHelper.IsQtZy(clbh);
        }

        /// <summary>
        /// "007gljj", 
        /// "007fjj",  
        /// </summary>
        /// <param name="clbh"></param>
        /// <returns></returns>
        public static bool IsBcClBh(string clbh)
        {
            return CtrlNameHelper.IsQtBc(clbh);
        }


        /// <summary>
        ///定额排序
        /// qtrg007001002
        ///qtjx007001001
        /// JJ004001002001
        ///JJ004001002001
        /// /0210006001
        /// /042400101
        ///JJ004001002001//
        /// Custom
        /// </summary>
        /// <param name="bh1"></param>
        /// <param name="bh2"></param>
        /// <returns></returns>
        public static int CompareClBh(string bh1, string bh2)
        {
            
            // Codes fall into three bands: codes recognised by IsQtClBh first, then those
            // recognised by IsBcClBh, then ordinary codes. For example, a qt code compared with an
            // ordinary code gives -1. Within the qt and bc bands the order ignores case; ordinary
            // codes use culture-sensitive CompareTo.
            if (bh1 == bh2)
            {
                return 0;
            }

            if (IsQtClBh(bh1) && IsQtClBh(bh2))
            {
                return string.Compare(bh1, bh2, StringComparison.OrdinalIgnoreCase);
            }

            //有一个不是的话
            if (IsQtClBh(bh1) || IsQtClBh(bh2))
            {
                return IsQtClBh(bh2) ? 1 : -1;
            }

            if (IsBcClBh(bh1) && IsBcClBh(bh2))
            {
                return string.Compare(bh1, bh2, StringComparison.OrdinalIgnoreCase);
            }

            //有一个不是的话
            if (IsBcClBh(bh1) || IsBcClBh(bh2))
            {
               return IsBcClBh(bh2) ? 1 : -1;
            }

            return bh1.CompareTo(bh2);
        }


        /// <summary>
        ///  "JJ004001002001",
        /// </summary>
        /// <param name="clbh"></param>
        /// <returns></returns>
        public static bool IsQtBcRcj(string clbh)
        {
            return CtrlNameHelper.IsJJClCode(clbh);
        }
    }
}
