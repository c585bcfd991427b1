/*
 * A list of HlHsExp that parses from and writes back to a comma-separated "exp:id" string. Its
 * queries select entries by Priority: those below 4 are joined into the main expression, the entry
 * at 4 is the outer add expression, and ToString joins all below 5. AddHsExp keeps HsId unique by
 * overwriting an entry that already has the id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RaldaZa.QD2013.Model
{
    public class HlHsExpList : List<HlHsExp>
    {

        public string GetXsExp()
        {
            StringBuilder sb = new StringBuilder();
            string ret = "";
            this.ForEach(p =>
            {
                if (p.Priority < 4)
                {
                    sb.Append(p.Exp);
                }
            });
            // With no entry below priority 4, the integer value of HlHsFlag.RataedHs is returned
            // instead of an empty string.
            if (sb.Length == 0)
            {
                ret = ((int)HlHsFlag.RataedHs).ToString();
            }
            else
            {
                ret = sb.ToString();
            }
            if (!string.IsNullOrEmpty(ret))
            {
                // Any "wtj" marker is stripped from the joined text, so "hs1wtjhs2" becomes
                // "hs1hs2".
                if (ret.Contains("wtj"))
                {
                    ret = ret.Replace("wtj", "");
                }
            }
            return ret;
        }

        public string GetOutAddExp()
        {
           HlHsExp hs = this.Find((p) => p.Priority == 4);
           return hs == null ? "" : hs.Exp;
            
        }
        public string GetAddExp()
        {
            HlHsExp hs = this.Find((p) => p.Priority == 4);
            if (hs == null)
            {
                return "";
            }
            // Gives "wtj" only when the priority-4 entry has a nonzero HsId; otherwise, or when
            // there is no such entry, it gives an empty string.
            return hs.HsId !=0? "wtj":"";

        }
        /// <summary>
        /// Joins the same entries as GetXsExp, but an empty result stays empty instead of becoming
        /// the flag value.
        /// </summary>
        public string GetJxHsExp()
        {
            string ret = "";
            this.ForEach(p =>
            {
                if (p.Priority < 4)
                {
                    ret += p.Exp;
                }
            });
            if (!string.IsNullOrEmpty(ret))
            {
                if (ret.Contains("wtj"))
                {
                    ret = ret.Replace("wtj", "");
                }
            }
            return ret;
        }
        public override string ToString()
        {
            string ret = "";
            this.ForEach(p =>
            {
                if (p.Priority < 5)
                {
                    ret += p.Exp;
                }
            });
            return ret;
        }
        public string GetExps()
        {
            StringBuilder str = new StringBuilder();
            if (Count == 0)
            {
                return "";
            }
            this.ForEach(p =>
            {
                str.AppendFormat("{0}:{1},", p.Exp, p.HsId);
            });
            // Cuts the trailing comma: entries ("hs1", 3) and ("hs2", 0) give "hs1:3,hs2:0".
            return str.ToString(0,str.Length - 1);
        }

        /// <summary>
        /// Clears first, so the list holds only the parsed parts, each taking its Priority from a
        /// throwaway HlHsExp whose Exp setter parses it. Parts with the same id overwrite one
        /// another, so of two parts without ':' (both id 0) only the last survives.
        /// </summary>
        public void Expand(string exps)
        {
            string[] strs = exps.Split(new char[] { ',' });
            Clear();
            string[] arr;
            foreach (var item in strs)
            {
                arr = item.Split(new char[] { ':' });
                if (arr.Length < 2)
                {
                    AddHsExp(0, arr[0], new HlHsExp { Exp = arr[0] }.Priority);
                }
                else
                {
                    AddHsExp(Convert.ToInt64(arr[1]), arr[0], new HlHsExp { Exp = arr[0] }.Priority);
                }
            }
        }

        public bool RemoveById(long hsId)
        {
            return RemoveAll((p) => p.HsId == hsId) > 0;
        }
        public HlHsExp GetById(long hsId)
         {
          return  Find((p) => p.HsId == hsId);

         }
        public HlHsExp AddHsExp()
        {
            return AddHsExp(0, "", 0);
        }
        public HlHsExp AddHsExp(long hsId)
        {
            return AddHsExp(hsId, "", 0);
        }
        /// <summary>
        /// The default priority 5 keeps an entry out of every priority-filtered join, ToString
        /// included, while the parameterless and id-only overloads pass 0, which places the entry
        /// in all of them.
        /// </summary>
        public HlHsExp AddHsExp(long hsId,string hsExp,int priority=5)
        {
            HlHsExp hs = GetById(hsId);
            if (hs != null)
            {
                hs.Exp = hsExp;
                hs.Priority = priority;
                return hs;
            }
            hs = new HlHsExp();
            hs.HsId = hsId;
            hs.Exp = hsExp;
            hs.Priority = priority;
            Add(hs);
            return hs;
        }
    }
}
