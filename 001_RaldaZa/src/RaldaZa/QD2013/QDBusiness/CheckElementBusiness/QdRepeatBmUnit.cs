/*
 * Loads a table of predefined items once from a GBK-encoded XML file, passing codes and names
 * through CommonFun.ConvertToDBC. It then judges whether an item's code clashes with that table.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.CheckElementBusiness
{
    public static partial class QdRepeatBmUnit
    {
        private static Dictionary<string, XmItem> DataDict;
        private static Dictionary<int, string> DataDictMC;
        static QdRepeatBmUnit()
        {
            CorrectionDict.CorrectionAction action = new CorrectionDict.CorrectionAction((x) =>
            {
                foreach (var v in x.Values)
                {
                    v.BM = CommonFun.ConvertToDBC(v.BM);
                }
            });
            DataDict = CorrectionDict.ReadFrom<string, XmItem>(@"config/项目-已定义.xml", action, "gbk", false);
            DataDictMC = new Dictionary<int, string>();
            foreach (var v in DataDict)
            {
                // This map is keyed by key length, so for each length only the last name read is
                // kept.
                DataDictMC[v.Key.Length] = CommonFun.ConvertToDBC( v.Value.MC);
            }
        }
        public static bool IsRepeatBm(XmItem xmItem)
        {
            string key = xmItem.BM;
            // An item whose code is in the table counts as a repeat unless IsEqual returns true.
            // An unknown code counts as a repeat only when some stored code has the same length
            // and some stored name, of any length, equals the item's converted name.
            if (DataDict.ContainsKey(key))
            {
                if (IsEqual(xmItem))
                {
                    return false;
                }
                return true;
            }
            else
            {

                if (DataDictMC.ContainsKey(key.Length))
                {
                    return DataDictMC.ContainsValue(CommonFun.ConvertToDBC(xmItem.MC));
                }
            }
            return false;
        }
        public static string AddBcQdMc()
        {
            List<string> r = new List<string>();
            r.AddRange(DataDict.Keys);
            return "补充清单 和 补充项目 的清单名称不应该引用定额编码的项目编码(" + string.Join("、", r.ToArray()) + ")";
        }
        public static void ClearData()
        {
            DataDict = null;
            DataDictMC = null;
        }
    }
}
