/*
 * Runs quota conversions for a project item. HsHelper caches a KdHsHelper loaded from the
 * conversion XML of the current project's type. ExecHs and TryExecHsForDekw both go through
 * TryExecHsInternal. It splits a rule's expression into a chain of steps with GetExpList, rewrites
 * the caller's expression for each step and hands it to HsOprHelper.ExecHs, stopping at the first
 * step that does not report success. GetOprs and NormalizeSign are string helpers for operand
 * extraction and sign casing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDCommon;
namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 扣定额换算工具类
    /// </summary>
    public static partial class KdhsUtils
    {
        static XmItem _xmItem;
        static KdHsHelper _hsHelper;
        /// <summary>
        /// 扣定额换算助手类
        /// </summary>
        public static KdHsHelper HsHelper
        {
            get
            {
                // A reload happens on the first call, when QDGlobalConfig.Xmtj has another Id, or
                // when its Rev is higher than the cached one; a lower Rev keeps the old helper.
                // The project Type appears in both the folder and the file name of the path.
                var xmItem = QDGlobalConfig.Xmtj;
                if (_xmItem == null || xmItem.Id != _xmItem.Id || xmItem.Rev > _xmItem.Rev)
                {
                    _xmItem = xmItem;
                    _hsHelper = new KdHsHelper();
                    _hsHelper.Load(string.Format(@"{0}定额换算配置\{1}\定额换算_{1}.xml", QDBConstDefine.FolderNames.ExternalConfig,_xmItem.Type));
                }
                return _hsHelper;
            }
        }
        /// <summary>
        /// 将辅助费用对象转成HlHsLb对象
        /// </summary>
        /// <param name="hlfw">辅助费用对象</param>
        /// <returns>HlHsLb对象</returns>
        private static HlHsLb Fw2HlHsLb(string hlfw)
        {
            // HLFW.SG and HLFW.CJ both map to HlHsLb.B2, and any value not listed gives
            // HlHsLb.None.
            if (hlfw == HLFW.YJ)
                return HlHsLb.A4;
            if (hlfw == HLFW.ZG)
                return HlHsLb.A5;
            if (hlfw == HLFW.SG)
                return HlHsLb.B2;
            if (hlfw == HLFW.ZJ)
                return HlHsLb.A7;
            if (hlfw == HLFW.CJ)
                return HlHsLb.B2;
            if (hlfw == HLFW.QT)
                return HlHsLb.A8;
            return HlHsLb.None;
        }
        /// <summary>
        /// 获取表达式操作项
        /// </summary>
        /// <param name="khexps">客户定额换算表达式</param>
        /// <returns></returns>
        public static string GetOprs(string khexps)
        {
            string result = "";
            var str = khexps;

            //保留a~z,A~Z，数字，下划线
            str = RegexHelper.GetRegExpValue(str, @"([\d\s^\s])+|([a-zA-Z])+|([^\x00-\xff])+");

            // The loop consumes the filtered text from the front, appending each accepted piece to
            // the result.
            while (!string.IsNullOrEmpty(str))
            {
                // A leading "SL_" or "SJ_" is copied and removed on its own pass, so the operand
                // after it is taken on the next pass.
                var childStr = RegexHelper.GetRegExpValue(str, @"^(SL_|SJ_)");
                if (!string.IsNullOrEmpty(childStr))
                {
                    str = str.Remove(0, childStr.Length);
                    result += childStr;
                    continue;
                }
                //取第一个操作数(要求操作数首个字符为字母 如SJ_BZ)
                childStr = RegexHelper.GetRegExpValue(str, @"(^(([a-zA-Z](\d)*)||([a-zA-Z]\x3A\x5C)||(\d)*))");
                // When the operand pattern yields nothing, the whole remaining text is taken. That
                // empties str and ends the loop after this pass.
                if (string.IsNullOrEmpty(childStr))
                    childStr = str.ToString();
                // Text beginning with '旧' stops the scan without being appended.
                if (childStr[0] == '旧')
                {
                    break;
                }
                str = str.Remove(0, childStr.Length);
                result += childStr;
            }



            return result;
        }
        /// <summary>
        /// 控制定额操作项已操作 主要用于支持下级文件的断点处理
        /// </summary>
        /// <param name="xmItem">工程项目</param>
        /// <param name="name">生成工料机操作名</param>
        /// <param name="pExp">实参值表达式</param>
        /// <returns> 是否被定额换算项操作成功,如果是返回true,否则返回false</returns>
        public static bool ExecHs(XmItem xmItem, string name, string pExp)
        {
            // An existing control entry with this name and Result "1" blocks a second run and
            // returns false. A successful run is passed to AddOprControls and returns true.
            if (xmItem.OprControls.Any(x => x.Name == name && x.Result == "1"))
            {
                return false;
            }
            else
            {
                if (TryExecHsInternal(xmItem, name, pExp))
                {
                    AddOprControls(xmItem, name, pExp);
                    return true;
                }
            }
            return false;
        }

        public static bool TryExecHsForDekw(XmItem xmItem, string name, string pExp)
        {
            // Looks entries up by Code, not Name. The return value only tells whether such an
            // entry exists. The outcome of the run shows up only as that entry's Result being set
            // to "1".
            if (!xmItem.OprControls.Any(x => x.Code == name))
            {
                return false;
            }
            var rs = TryExecHsInternal(xmItem, name, pExp);
            if (rs)
            {
                var oprControl = xmItem.OprControls.Where(x => x.Code == name).FirstOrDefault();
                oprControl.Result = "1";
            }
            return true;
        }


        /// <summary>
        /// 执行定额换算项
        /// </summary>
        /// <param name="xmItem">工程项目</param>
        /// <param name="name">生成工料机计算项名称</param>
        /// <param name="pExp">实参值表达式</param>
        /// <returns></returns>
        private static bool TryExecHsInternal(XmItem xmItem, string name, string pExp)
        {
            // An empty expression, or a name with no rule in HsHelper, ends with false before
            // anything is changed.
            if (string.IsNullOrEmpty(pExp))
            {
                return false;
            }
            //查询相应工料机项
            var hsItem = HsHelper.HsItems.Where(x => x.Name == name).FirstOrDefault();
            if (hsItem == null)
            {
                return false;
            }

            #region 预判所有的定额满足
            var rs = QDGlobalFunctions.AllIsMatch(name, pExp);
            // A non-empty message from AllIsMatch is shown with AlertBox.Confirm. When Confirm
            // returns true the method returns false without running the chain; otherwise the chain
            // still runs.
            if (rs != "")
            {
                var has = AlertBox.Confirm(rs, "先继续生成下级文件,点<否>退出", false);
                if (has)
                {
                    return false;
                }
            }
            #endregion

            // Maps each DE number to its Regulation. ToDictionary throws on duplicate numbers, and
            // the indexer lookups below throw when a step key is absent.
            var xzmcDic = xmItem.Dekws.OfType<DEItem>().ToDictionary(x => x.No, x => x.Regulation);

            // The "人料机汇总" catalog must exist; without it the user is told to reopen the file and
            // nothing runs.
            var fbInfo = xmItem.FbInfos.OfType<GcCatalog>().Where(x => x.No == "人料机汇总").FirstOrDefault();
            if (fbInfo == null)
            {
                AlertBox.Show("编控工程文件可能被删除，请重新编控打开该文件！");
                return false;
            }

            var repat = new Regex(@"(?<=((\d)(\x3A))?)([\w]+)(?=(.(cnp|CNP))?)");
            //查找换算链表达式
            var exps = GetExpList(hsItem.Exp);
            var chainExp = hsItem.Exp;
            //定额原始表达式
            var originExp = pExp;

            // The first step upper-cases the five lower-case sign prefixes and passes the text
            // through GetSZSeps. It then replaces the first repat match with the Regulation of the
            // DE named by that step. Later steps other than the last, unless IsSLOrGL holds,
            // replace up to i matches with the Regulation of the DE named in that step. The last
            // step leaves originExp as it is.
            for (int i = 0; i < exps.Count; i++)
            {

                //首个表达式具备文件名称,处理首个表达式中的文件名称
                if (i == 0)
                {
                    if (originExp != null)
                        originExp = originExp.Replace("a^", "A^").Replace("b^", "B^").Replace("c^", "C^").Replace("d^", "D^").Replace("e^", "E^");
                    originExp = GlobalFilterFunctions.GetSZSeps(originExp);
                    originExp = repat.Replace(originExp, xzmcDic[exps[i]], 1);
                }
                else
                {
                    //中间表达式移除a,b
                    if (i!=0 && (i + 1) < exps.Count && !IsSLOrGL(exps[i]))
                        originExp = repat.Replace(originExp, xzmcDic[GlobalFilterFunctions.GetRegExpValue(exps[i], repat.ToString())], i);
                }
                // The shared item from HsHelper is set to each step while it runs, and its
                // whole chain is put back after each step.
                hsItem.Exp = exps[i];
                Hashtable ht;
                ht = HsOprHelper.ExecHs(xmItem, hsItem, originExp);
                hsItem.Exp = chainExp;
                // Result -1 stops the chain with false, and 1 or 2 moves on to the next step. Any
                // other value reports an error naming the rule and returns false.
                switch ((int)ht["result"])
                {
                    //选用
                    case -1:
                        //无匹配则选用,不恢复中间状态设为-1
                        return false;
                    //定额换算成功
                    case 1: break;
                    //已操作
                    case 2: break;
                    //计算失败
                    default:
                        AlertBox.Show("工料机计算项{0}在操作过程中出错!", name);
                        return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 将表达式拆分成集合
        /// 如新的算法[a$b + c + d],[e]
        /// </summary>
        /// <param name="expString">表达式</param>
        /// <returns></returns>
        private static List<string> GetExpList(string expString)
        {
            var indexs = new List<int>();
            var retVal = new List<string>();
            // Records both positions of every "->" pair. The string length is then appended as a
            // final end marker, so the pair loop below also closes the last segment.
            for (int i = 0; i < expString.Length; i++)
            {
                if (expString[i] == '-' && i + 1 < expString.Length)
                {
                    if (expString[i + 1] == '>')
                    {
                        indexs.Add(i);
                        indexs.Add(i + 1);
                    }
                }
            }
            indexs.Add(expString.Length);
            var start = 0;
            // Each pair start ends the current segment, and the next segment begins two characters
            // later. For "a$b + c -> e" the markers are 8, 9 and 12, giving "a$b + c" and "e". A
            // string with no arrow comes back as one trimmed element.
            for (int i = 0; i < indexs.Count; i += 2)
            {
                retVal.Add(expString.Substring(start, indexs[i] - start).Trim());
                start = indexs[i] + 2;
            }
            return retVal;
        }



        /// <summary>
        /// 签证符号标准化
        /// </summary>
        /// <param name="expr"></param>
        /// <returns></returns>
        public static string NormalizeSign(string expr)
        {
            // Null or empty input gives an empty string. Only the five lower-case letters directly
            // before '^' are changed; everything else keeps its case.
            var newExpr = string.IsNullOrEmpty(expr) ? "" : expr.Replace("a^", "A^").Replace("b^", "B^").Replace("c^", "C^").Replace("d^", "D^").Replace("e^", "E^");
            return newExpr;
        }
    }
}
