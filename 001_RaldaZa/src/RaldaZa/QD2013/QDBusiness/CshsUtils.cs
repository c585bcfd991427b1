/*
 * Turns a '+'-joined expression into a chain of xsf(...) terms and records it as a 列账 conversion
 * on a ration item. ExecHs writes the parts into the item's Hs text and drops the document's
 * earlier logs for that item. It then finds or creates the HLItem with the given name in the
 * shared CgHsHelper list and links the item and a fresh log there. GetOprs builds the same chain
 * without touching any state. Both rely on GetExpList, which returns every part followed by the
 * whole expression.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;


namespace RaldaZa.QD2013.QDBusiness
{
    public static class CshsUtils
    {

        static CgHsHelper _hsHelper;
        public static CgHsHelper HsHelper
        {
            get { return CshsUtils._hsHelper; }
        }

        /// <summary>
        /// An exact "优质五职教师" wins first, then any text containing "5280" gives 护理, and everything
        /// else gives 不调整. A null argument fails at IndexOf.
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
        /// 获得换算的运算式
        /// </summary>
        /// <param name="khexps">字符串形式的运算式 str1+str2*str3</param>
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
        /// 执行列账换算
        /// </summary>
        /// <param name="pExp">字符串形式的运算式 str1+str2*str3</param>
        public static bool ExecHs(Model.XmItem xmItem, string name, string pExp)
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
            // Reloads, against this item's document, each helper item that is outside the work
            // area or belongs to another document. This runs before the name lookup, so the lookup
            // sees reloaded items.
            HsHelper.Items.Where(p => !p.IsQdoWorkArea || p.Qdo.GetDocument() != xmItem.GetDocument()).ToList().ForEach(p => p.Reload(xmItem.GetDocument()));
            // Takes the first entry with this exact name; null when none matches.
            HLItem item1 = _hsHelper.Items.Where(p => p.Name == name).FirstOrDefault();
            //如果暂列中不存在，创建一个列账项并添加其[关联子目]及[运算日志]
            if (item1 == null)
            {
                // A new entry starts unexecuted (未执行), with Precision 2, RondType _0, and the
                // built chain as MathDefExp.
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
                // Keeps List1 free of duplicates. List2 then has this item's older logs removed
                // before the new one is added, leaving one log per item in the entry.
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
            // Split never returns an empty array, so the list always has at least two entries, the
            // last being the full input. Null input throws.
            List<string> result = new List<string>();
            foreach (var s in expString.Split('+'))
            {
                result.Add(s);
            }
            result.Add(expString);
            return result;
        }
    }
}
