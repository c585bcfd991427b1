/*
 * A list of HsOpr that round-trips through a comma-separated string. ToString writes each item as
 * "HsName*" followed by that item's own ToString. Expand clears the list and parses the string
 * back, and a null or empty string leaves the list empty.
 */
using RaldaZa.Data.Expression;
using RaldaZa.Finance;
using RaldaZa.Language;
using RaldaZa.QD2013.Model.XsItemExp;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Model
{
    public class HsOprList:List<HsOpr>
    {
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (Count == 0)
            {
                return "";
            }
            this.ForEach(p => {
                sb.AppendFormat("{0}*{1},", p.HsName, p.ToString());
            });
            // Removes the comma left after the last item.
            sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }
        public void Expand(string exps)
        {
            Clear();
            if (string.IsNullOrEmpty(exps))
            {
                return;
            }
            string[] strs = exps.Split(new char[] { ',' });
            string[] arr;
            HsOpr hsOpr;
            foreach (var item in strs)
            {
                // A part with one field sets only HsName. With more fields, field 1 and then field
                // 2 set Prefix (the later wins), field 3 goes through HsOpr.ExpToSplit into Exp,
                // and field 4 is the integer value of BeHsKind.
                arr = item.Split(new char[] { '*' });
                hsOpr = new HsOpr();
                if (arr.Length == 0)
                {
                    continue;
                }
                else if (arr.Length == 1)
                {
                    hsOpr.HsName = arr[0];
                    Add(hsOpr);
                }
                else
                {
                    string prefix = "";
                    hsOpr.HsName = arr[0];
                    hsOpr.Prefix = arr[1];
                    if (arr.Length > 2)
                    {
                        hsOpr.Prefix = arr[2];
                    }
                    if (arr.Length > 3)
                    {
                        hsOpr.Exp = hsOpr.ExpToSplit(arr[3], out prefix);
                    }
                    if (arr.Length > 4)
                    {
                        hsOpr.BeHsKind = (HsBeHsKind)Convert.ToInt32(arr[4]);
                    }
                    Add(hsOpr);
                }
            }
        }
    }
}
