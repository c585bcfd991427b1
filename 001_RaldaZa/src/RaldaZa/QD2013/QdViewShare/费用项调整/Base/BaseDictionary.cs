/*
 * Builds lookup tables for fee-rate calculation and keeps them in public static fields shared by
 * the whole process. DicJSS maps a calculation function plus element code to a formula text read
 * from the XML configuration. DicBL turns each ratio item in a SQLite table into a rounded number
 * by evaluating a formula built from DicJSS, and DicQTF maps each fee template and fee code to one
 * of those numbers. Each getter fills its field on first use and again whenever the field is null
 * or empty. Reading DicQTF reads DicBL, which reads DicJSS, which calls GetConfig, so touching
 * DicQTF first loads all three.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using System.Data;
using System.Windows;

using System.Xml.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Base
{
    /// <summary>
    /// 数据引用。_dicJSS:计算式字段对照字段；_dicBL:计算式比例对照表。
    /// </summary>
    public static partial class BaseDictionary
    {
        /// <summary>
        /// int:1（基数)\4(费率):string:计算式接口关系
        /// </summary>
        public static Dictionary<string, string> _dicJSS = null;
        /// <summary>
        /// string:比例项ID；string:计算式ID
        /// </summary>
        public static Dictionary<string, string> _dicBL = null;
        /// <summary>
        /// string:取费模版ID；Dictionary!string:费用项类别代码；string:比例
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> _dicQTF = null;
        /// <summary>
        /// 取出计算式配置
        /// </summary>
        /// <returns></returns>
        static XElement GetConfig()
        {
            // The whole fee-rate interface XML file is loaded on every call; XElement.Load throws
            // if the file is missing or malformed, and Element returns null when there is no
            // CalMode child, which then makes the Elements call in DicJSS throw.
            var doc = XElement.Load(ProductInfo.FeeRateInterfaceFile);
            return doc.Element("CalMode");
        }

        /// <summary>
        /// 接口属性Dictionary;int:1（基数)\4(费率):string:计算式接口关系
        /// </summary>
        public static Dictionary<string, string> DicJSS
        {
            get
            {
                // An empty table counts as not built, so a configuration with no CalFun entries is
                // read from disk again on every access.
                if (_dicJSS == null || _dicJSS.Count == 0)
                {
                    _dicJSS = new Dictionary<string, string>();
                    var eleCal = GetConfig();
                    var eles = eleCal.Elements("CalFun").ToArray();
                    foreach (var item in eles)
                    {
                        // The key is the FID text followed directly by the element code, e.g. FID
                        // "12" and code "C000" give "12C000"; DicBL builds its keys the same way
                        // from database rows. Attribute(...).Value throws when the attribute is
                        // absent.
                        string dKey = item.Attribute("FID").Value + item.Attribute("ActiveElementCode").Value;
                        // The first CalFun with a given key wins; later duplicates are skipped.
                        if (!_dicJSS.ContainsKey(dKey))
                        {
                            // For the C000 element the stored text is the Value attribute, for any
                            // other element the Round attribute; DicBL only reads the C000 entries
                            // when it builds ratio formulas.
                            if (item.Attribute("ActiveElementCode").Value.Trim() == EnumActiveElement.C000.ToString())
                            {
                                _dicJSS.Add(dKey, item.Attribute("Value").Value);
                            }
                            else
                            {
                                _dicJSS.Add(dKey, item.Attribute("Round").Value);  
                            }
                        }
                    }
                }
                return _dicJSS;
            }
        }
        /// <summary>
        /// 比例数据库信息。string:比例项ID；string:计算式ID
        /// </summary>
        public static Dictionary<string, string> DicBL
        {
            get
            {
                // Rebuilt while null or empty; reading DicJSS here loads that table first if it is
                // not built yet.
                if ((_dicBL == null || _dicBL.Count == 0) && (null != DicJSS))
                {
                    _dicBL = new Dictionary<string, string>();
                    // The formula links come from the 计算基数公式 table and the ratio items from 取费比例项,
                    // both in this SQLite file under the FC path.
                    var lName = FcConstants.FCPath + @"\新建取费\FCl.ldb";
                    var dbL = DataAccess.NewRaldaZaDataAccess(lName, DatabaseType.Sqlite);
                    //step 1:取出比例计算式的接口关系Dictionary
                    Dictionary<string, Dictionary<string, string>> dicJSSJK = new Dictionary<string, Dictionary<string, string>>();
                    DataTable dt = dbL.GetDataTable(CommandType.Text, "select * from 计算基数公式");
                    var query = from d in dt.AsEnumerable()
                                select new
                                {
                                    // Null columns become empty strings, and the values are
                                    // trimmed before they are joined into a key.
                                    FID = d["Fid"] == DBNull.Value ? string.Empty : d["Fid"].ToString().Trim(),
                                    ActiveElementCode = d["ActiveElementCode"] == DBNull.Value ? string.Empty : d["ActiveElementCode"].ToString().Trim(),
                                    Round = d["Round"] == DBNull.Value ? string.Empty : d["Round"].ToString().Trim()
                                };
                    foreach (var v in query)
                    {
                        string key = v.FID + v.ActiveElementCode;
                        // Rows whose FID plus element code has no formula in DicJSS are dropped,
                        // so dicJSSJK holds only formulas known to the XML configuration.
                        if (null == DicJSS || !DicJSS.ContainsKey(key))
                        {
                            continue;
                        }
                        string jsgsValue = DicJSS[v.FID + v.ActiveElementCode];
                        // Groups formulas by FID: each FID gets an inner table from element code
                        // to formula text, and only the first row per code is kept.
                        if (!dicJSSJK.ContainsKey(v.FID))
                        {
                            var d = new Dictionary<string, string>();
                            d.Add(v.ActiveElementCode, jsgsValue);
                            dicJSSJK.Add(v.FID, d);
                        }
                        else
                        {
                            if (!dicJSSJK[v.FID].ContainsKey(v.ActiveElementCode))
                            {
                                dicJSSJK[v.FID].Add(v.ActiveElementCode, jsgsValue);
                            }
                        }
                    }
                    //step 2：取出比例项并添加到Dictionary
                    dt = dbL.GetDataTable(CommandType.Text, "SELECT * FROM 取费比例项");
                    var queryBL = from d in dt.AsEnumerable()
                                  select new
                                  {
                                      // A null column becomes 0, but int.Parse throws
                                      // FormatException on any non-numeric text in these columns.
                                      BLID = d["BLID"] == DBNull.Value ? string.Empty : d["BLID"].ToString(),
                                      Numerator = d["Numerator"] == DBNull.Value ? 0 : int.Parse(d["Numerator"].ToString().Trim()),
                                      Denominator = d["Denominator"] == DBNull.Value ? 0 : int.Parse(d["Denominator"].ToString().Trim()),
                                      RoundTo = d["RoundTo"] == DBNull.Value ? 0 : int.Parse(d["RoundTo"].ToString().Trim())
                                  };
                    string jsgsStr = string.Empty;
                    foreach (var v in queryBL)
                    {
                        if (dicJSSJK.ContainsKey(v.BLID))
                        {
                            // Starts the expression from the C000 formula F of the item's FID:
                            // numerator 1 gives "F", any other N gives "(F*N)", e.g. N = 2 gives
                            // "(F*2)".
                            jsgsStr = v.Numerator == 1 ? dicJSSJK[v.BLID][EnumActiveElement.C000.ToString()] : "(" + dicJSSJK[v.BLID][EnumActiveElement.C000.ToString()] + "*" + v.Numerator + ")";
                            // The denominator part follows the same rule, so N = 2 and D = 3 give
                            // "(F*2)/(F*3)", while N = D = 1 gives "F/(F)".
                            jsgsStr += (v.Denominator == 1 ? "/(" + dicJSSJK[v.BLID][EnumActiveElement.C000.ToString()] + ")" : ("/(" + dicJSSJK[v.BLID][EnumActiveElement.C000.ToString()] + "*" + v.Denominator) + ")");
                            // GetFormulaResult evaluates the text, and the number is rounded to
                            // RoundTo decimal places before being stored as a string, e.g. 0.66667
                            // with RoundTo 2 becomes "0.67".
                            jsgsStr = Math.Round(Convert.ToDouble(GetFormulaResult(jsgsStr)), v.RoundTo).ToString();
                            // Ratio items whose BLID has no formula group are left out, and DicQTF
                            // then falls back to "0" for them.
                            _dicBL.Add(v.BLID, jsgsStr);
                        }
                    }
                }
                return _dicBL;
            }
        }
        /// <summary>
        /// 取费模板数据库信息。Dictionary!string:取费模版ID；Dictionary!string:费用项类别代码；string:比例
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> DicQTF
        {
            get
            {
                // Rebuilt while null or empty, like the other two tables.
                if (_dicQTF == null || _dicQTF.Count == 0)
                {
                    _dicQTF = new Dictionary<string, Dictionary<string, string>>();
                    if (null != DicBL)
                    {
                        // The links between templates and ratios live in a second SQLite file in
                        // the same folder as the ratio database.
                        var qName = FcConstants.FCPath + @"\新建取费\FCq.fdb";
                        var dbQ = DataAccess.NewRaldaZaDataAccess(qName, DatabaseType.Sqlite);
                        //step 1：取得"取费模板和取费比例对应关系"取费模板ID,取费代码，取费比例ID
                        DataTable dtQTF = dbQ.GetDataTable(CommandType.Text, "SELECT * FROM [取费模板和取费比例对应关系]");
                        var queryQTF = from d in dtQTF.AsEnumerable()
                                       select new
                                       {
                                           TEMPLATEID = d["TEMPLATEID"] == DBNull.Value ? string.Empty : d["TEMPLATEID"].ToString(),
                                           FeeCode = d["FeeCode"] == DBNull.Value ? string.Empty : d["FeeCode"].ToString(),
                                           BLID = d["BLID"] == DBNull.Value ? string.Empty : d["BLID"].ToString()
                                       };
                        //step 2：添加到_dicQTF
                        foreach (var dt in queryQTF)
                        {
                            // Groups rows by template ID into an inner table from fee code to
                            // ratio text; the first row for a given template and fee code wins.
                            if (!_dicQTF.ContainsKey(dt.TEMPLATEID))
                            {
                                var d = new Dictionary<string, string>();
                                // A BLID with no computed ratio maps to "0", so each fee code
                                // listed for a template still gets an entry.
                                d.Add(dt.FeeCode, DicBL.ContainsKey(dt.BLID) ? DicBL[dt.BLID] : "0");
                                _dicQTF.Add(dt.TEMPLATEID, d);
                            }
                            else
                            {
                                if (!_dicQTF[dt.TEMPLATEID].ContainsKey(dt.FeeCode))
                                {
                                    _dicQTF[dt.TEMPLATEID].Add(dt.FeeCode, DicBL.ContainsKey(dt.BLID) ? DicBL[dt.BLID] : "0");
                                }
                            }
                        }
                    }
                }
                return _dicQTF;
            }
        }
    }
}
