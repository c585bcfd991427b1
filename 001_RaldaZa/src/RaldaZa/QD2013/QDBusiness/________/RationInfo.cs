using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    public class RationInfo : IXmInfo
    {
        /// <summary>
        /// Left out of serialization, so it is null after deserialization until set again.
        /// </summary>
        [NonSerialized]
        internal QdInfo Parent;

        public string BH { get; set; }

        public string MC { get; set; }

        public string DW { get; set; }

        public string LB { get; set; }

        public string SpecialtyName { get; set; }

        public double SL { get; set; }

        public double DJ { get; set; }

        public double DWYL { get; set; }

        public string JSGZ { get; set; }

        public int Idx { get; set; }

        public string GetIdx()
        {
            // Throws if Parent or its Parent is null. Idx 3 under entry "A" in project "P" gives
            // "P:A:3".
            return this.Parent.Parent.XMMC + ":" + this.Parent.XMMC + ":" + this.Idx;
        }

        public XmHzType XmHzType { get; set; }

        public string XmHzPropName { get; set; }

        public double XmHzXs { get; set; }

        public string CgTag { get; set; }

        public string GrTag { get; set; }

        public string ThTag { get; set; }

        public string DedjTag { get; set; }

        public bool Canceled { get; set; }

        public int DeHsIdent { get; set; }

        public string YMC { get; set; }

        public string Yzgj { get; set; }

        public string OriGCLB { get; set; }

        public bool IsJxtzxm { get; set; }

        public bool IsNewTonHsTzf { get; set; }

        public int DWXS { get; set; }

        public string TyGrTag { get; set; }

        public string TyJsQdBh { get; set; }

        public List<ClInfo> ClItems { get; set; }

        public List<HsLogInfo> HsLogs { get; set; }

        public IEnumerable<RationInfo> GetRations()
        {
            // A single ration yields only itself, so IXmInfo callers get one item.
            yield return this;
        }

        public GcRyjInfo GetRyjInfo()
        {
            // Returns the nearest ancestor that is a GcRyjInfo, or null when the chain ends
            // without one.
            for (var x = this.Parent; x != null; x = x.Parent)
            {
                var ryj = x as GcRyjInfo;
                if (ryj != null)
                {
                    return ryj;
                }
            }
            return null;
        }

        public QdInfo GetParent()
        {
            return this.Parent;
        }

        public string GetQdDW()
        {
            var parent = this.GetParent();
            if (parent != null)
            {
                // A zero DWXS drops the prefix; DWXS 100 with DW "m3" gives "(100)m3".
                return (parent.DWXS == 0 ? "" : "(" + parent.DWXS + ")") + parent.DW;
            }
            return "";
        }
    }
}
