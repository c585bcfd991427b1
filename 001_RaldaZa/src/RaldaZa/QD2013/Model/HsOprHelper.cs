/*
 * Collects conversion operations in an HsOprList. Callers fill the list through the Add methods or
 * by expanding expression text, and read it back as text through ToString. Each Add method builds
 * one operation object from its arguments and appends it. The three expression-based adds skip the
 * request when an HsHlXsOpr with the same material code is already in the list. Dispose releases
 * nothing.
 */
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Interactive;
using RaldaZa.QD2013.Model.控制价;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    public class HsOprHelper: IDisposable
    {
        public int OprCount
        {
            get { return Oprs.Count; }
        }
        /// <summary>
        /// The field is public, so callers can add or remove operations directly and bypass the
        /// duplicate checks below.
        /// </summary>
        public HsOprList Oprs = new HsOprList();

        public HsOprHelper() { }
        public HsOprHelper(string exps)
        {
            // Parsing the expression text is left entirely to HsOprList.Expand.
            Expand(exps);
        }

        public HsOprHelper(IEnumerable<HsOpr> oprs)
        {
            Oprs.AddRange(oprs);
        }

        public override string ToString()
        {
            return Oprs.ToString();
        }

        public void Clear()
        {
            Oprs.Clear();
        }

        public void Dispose()
        {
        }

        public void Expand(string exps)
        {
            Oprs.Expand(exps);
        }

        ///<summary>
        /// 增加换算项时候验证
        ///</summary> 
        public void AddHsOpr(HlHsLb hsLb, string clbh, string exp)
        {

            // Only the first request per material code is kept. A second request for clbh "C1"
            // returns here even when its exp or category differs.
            if (this.Oprs.FirstOrDefault(x => x is HsHlXsOpr && (x as HsHlXsOpr).Clbh == clbh) != null)
                return;                

            HsHlXsOpr opr = new HsHlXsOpr();
            opr.Exp = exp;
            opr.HsLb = hsLb;
            opr.Clbh = clbh;
            this.Oprs.Add(opr);
        }

        public void AddHsOpr(HlHsLb hsLb, string clbh, string exBh, string exp)
        {
            // The check compares Clbh only, so a request with the same code but a different ExClbh
            // is still dropped.
            if (this.Oprs.FirstOrDefault(x => x is HsHlXsOpr && (x as HsHlXsOpr).Clbh == clbh) != null)
                return;

            HsHlXsOpr opr = new HsHlXsOpr();
            opr.Exp = exp;
            opr.HsLb = hsLb;
            opr.Clbh = clbh;
            opr.ExClbh = exBh;
            this.Oprs.Add(opr);
        }

        public void AddJxHsOpr(HlHsLb hslb, string jxbh, string zcbh, string exp)
        {
            // jxbh goes into Clbh, so this method shares the duplicate check with AddHsOpr: a code
            // already added there blocks this call too.
            if (this.Oprs.FirstOrDefault(x => x is HsHlXsOpr && (x as HsHlXsOpr).Clbh == jxbh) != null)
                return;

            HsHlXsOpr opr = new HsHlXsOpr();
            opr.Exp = exp;
            opr.HsLb = hslb;
            opr.Clbh = jxbh;
            this.Oprs.Add(opr);
        }

        public void AddAddDeMc(string addedStr)
        {
            // This method and the ones below append without any check, so calling one twice adds
            // two operations.
            Oprs.Add(new HsAddDeMcOpr() { AddDeStr = addedStr });
        }
        public void AddUpdateDeProp(long deid, string name, string value)
        {
            this.Oprs.Add(new HsSetDePropOpr() { PropName = name, PropValue = value, DeIdent = deid });
        }
        public void AddUpdateHlProp(long deid, string name, string value)
        {
            this.Oprs.Add(new HsSetHlPropOpr() { PropName = name, PropValue = value, DeIdent = deid });
        }
        public void RemoveDeMc(string deletedStr)
        {
            Oprs.Add(new HsDeleteDeMcOpr() { DeletedStr = deletedStr });
        }

        public void AddReplaceHlOpr(long hlId, string hldata, bool saveExp = true)
        {
            // SaveExp is true unless the caller passes false.
            this.Oprs.Add(new HsReplaceDeHlOpr() { HlData = hldata, HlId = hlId, SaveExp = saveExp });
        }
        public void AddAddHlOpr(string hldata, long hlIdent, long parentIdent)
        {
            this.Oprs.Add(new HsAddHlOpr()
            {
                HlData = hldata,
                HlId = hlIdent,
                ParentId = parentIdent
            });
        }
        public void AddAddHlOpr2(string hldata, long parentIdent = 0)
        {
            // Unlike AddAddHlOpr, no item id is set; only the data and the parent id, which
            // defaults to 0, are stored.
            HsAddHlOpr2 opr = new HsAddHlOpr2();
            opr.HlData = hldata;
            opr.ParentId = parentIdent;
            Oprs.Add(opr);
        }

        public void AddDeleteHlOpr(string hldata, long parentIdent, int idx)
        {
            // hldata must be the item id as decimal text: "15" gives HlId 15. long.Parse throws a
            // FormatException for text like "12a" and an OverflowException for values beyond the
            // long range.
            this.Oprs.Add(new HsDeleteHlItemOpr() { HlId = long.Parse(hldata), ParentId = parentIdent, Idx = idx });
        }

        public void AddDeleteHlOpr2(long hlid)
        {            
            // Only the id is set, so ParentId and Idx keep their default values.
            this.Oprs.Add(new HsDeleteHlItemOpr() { HlId = hlid});
        }

        public void UpdateHlProp(string value, long hlId, string propName = "")
        {
            // propName defaults to empty text when the caller omits it.
            this.Oprs.Add(new HsUpdateHlPropOpr()
            {
                Hlid = hlId,
                PropName = propName,
                PropValue = value
            });

        }

        /// <summary>
        /// 整改工换算
        /// </summary>
        /// <param name="fl">费率</param>
        public void AddWzgHs(double fl)
        {
            this.Oprs.Add(new HsWzgOpr() { Fl = fl });
        }


        /// <summary>
        /// 定额小型机械换算
        /// </summary>
        public void AddDxxsHs(double rgfl, double jxfl)
        {
            this.Oprs.Add(new HsDxxsOpr() { RgFl = rgfl, JxFl = jxfl });
        }

    }
}
