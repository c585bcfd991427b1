/*
 * Reads the personal (个人) conversion table from XML once and records ration conversions into a
 * CgHsHelper of its own. The static constructor loads the GrQd list from Common.GRHSGXPATH and
 * creates the helper before any member runs. GetGrQd then serves lookups by ration code. GetOprs
 * and ExecHs turn a '+'-joined expression into xsf(...) terms. ExecHs also writes the parts into
 * the item's Hs and links the item and a new log to an HLItem named in the shared helper list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 个人调整系数,根据图集确定勘误与定额做法中的公式
    /// </summary>
    public static class GrhsUtils
    {
        static List<GrQd> _grQds;
        static CgHsHelper _hsHelper;
        /// <summary>
        /// Runs once, before the first use of the class. If loading throws, every later use of the
        /// type fails with a TypeInitializationException.
        /// </summary>
        static GrhsUtils()
        {
            LoadGrQd();
            _hsHelper = new CgHsHelper();
        }


        #region 方法
        static void LoadGrQd()
        {
            _grQds = XmlConfigHelper<GrQd>.GetXml(Common.GRHSGXPATH);
        }


        /// <summary>
        /// Compares BH with == (ordinal and case-sensitive) and returns the first match from the
        /// loaded list, or null when none matches.
        /// </summary>
        public static GrQd GetGrQd(string debh)
        {
            var grqd = _grQds.Where(x => x.BH == debh);
            if (grqd != null && grqd.Any())
            {
                return grqd.First();
            }
            else
                return null;

        }



        public static CgHsHelper HsHelper
        {
            get { return _hsHelper; }
        }


        /// <summary>
        /// Checks the exact text "优质五职教师" before the "5280" substring test, then falls back to 不调整.
        /// Null input throws at IndexOf.
        /// </summary>
        static HlHsLb Fw2HlHsLb(string hlfw)
        {
            if (hlfw == "优质五职教师")
                return HlHsLb.优质五职教师;
            else if (hlfw.IndexOf("5280") > -1)
                return HlHsLb.护理;
            else
                return HlHsLb.不调整;
        }
        /// <summary>
        /// Builds one xsf term per entry from GetExpList. For "1+2" the result is
        /// "xsf(1)+xsf(2)+xsf(1+2)".
        /// </summary>
        public static string GetOprs(string khexps)
        {
            string krexps = "";
            var khs = GetExpList(khexps);
            for (int i = 0; i < khs.Count; i++)
            {
                string kh = khs[i].Trim();
                if (i == 0)
                {
                    krexps = "xsf(" + kh + ")";
                }
                else
                {
                    krexps = krexps + "+" + "xsf(" + kh + ")";
                }
            }
            return krexps;
        }

        /// <summary>
        /// Always returns true. It overwrites xmItem.Hs with the comma-joined parts, so "1+2" gives
        /// "1,2,1+2".
        /// </summary>
        public static bool ExecHs(XmItem xmItem, string name, string pExp)
        {
            Document document = xmItem.GetDocument();
            string krexps = "";
            var khs = GetExpList(pExp);
            for (int i = 0; i < khs.Count; i++)
            {
                string kh = khs[i].Trim();
                if (i == 0)
                {
                    krexps = "xsf(" + kh + ")";
                    xmItem.Hs = kh;
                }
                else
                {
                    krexps = krexps + "+" + "xsf(" + kh + ")";
                    xmItem.Hs = xmItem.Hs + "," + kh;
                }
            }

            document.DePubHsLogs.RemoveAll(p => p.XmItem == xmItem);  //清除和该子目相关的日志
            DePubHsLog pLog = new DePubHsLog { MathExp = krexps, XmItem = xmItem, CreatedTime = DateTime.Now };

            #region 判断暂列中是否存在,有则添加关联子目以及运算日志，没有则复制新增，同时添加关联子目以及运算日志
            // Runs before the name lookup, so that the lookup and the duplicate checks below work
            // on entries reloaded for this item's document.
            HsHelper.Items.Where(p => !p.IsQdoWorkArea || p.Qdo.GetDocument() != xmItem.GetDocument()).ToList().ForEach(p => p.Reload(xmItem.GetDocument()));
            // The first entry with exactly this name, or null, which leads to creating one.
            HLItem item1 = _hsHelper.Items.Where(p => p.Name == name).FirstOrDefault();
            //如果暂列中不存在，创建一个列账项并添加其[关联子目]及[运算日志]
            if (item1 == null)
            {
                // The new entry holds this item and its log as its only pair and starts marked 未执行
                // with Precision 2.
                item1 = new HLItem
                {
                    Name = name,
                    IsAll = false,
                    ManyItems = new ManyToManyList<XmItem, DePubHsLog>(xmItem, pLog),
                    MathChineseExp = "",
                    MathDefExp = krexps,
                    Include = "True",
                    MatchType = "equal",
                    ModifyType = "",
                    ModifyVal = "",
                    Precision = 2,
                    RondType = QDCommon.RondType._0,
                    Except = "False",
                    Flag = "未执行",
                    ReturnValue = 0,
                };
                //首先添加进暂列中去
                HsHelper.Items.Add(item1);
            }
            else//如果暂列中存在，在其[关联子目]及[运算日志]中添加当前
            {
                // Adds the item once only. Its older logs in List2 are then replaced by the new
                // one.
                if (!item1.ManyItems.List1.Contains(xmItem))
                {
                    item1.ManyItems.List1.Add(xmItem);
                }
                item1.ManyItems.List2.RemoveAll(p => p.XmItem == xmItem);
                item1.ManyItems.List2.Add(pLog);
            }

            #endregion

            return true;
        }

        /// <summary>
        /// 1+2+3返回四个字符串Array:{1,2,3,1+2+3}
        /// </summary>
        /// <param name="expString"></param>
        /// <returns></returns>
        static List<string> GetExpList(string expString)
        {
            // Appends the whole expression after its parts, so "" yields ["", ""] and every input
            // yields at least two entries.
            List<string> result = new List<string>();
            foreach (var s in expString.Split('+'))
            {
                result.Add(s);
            }
            result.Add(expString);
            return result;
        }

        #endregion


    }
}
