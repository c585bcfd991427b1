using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    #region 对服务器交互
    public class EnvItemList
    {
        public string key { get;  set; }

        public string value { get;  set; }

        public string Name { get;  set; }

        // Plain values the callers read and write; each keeps the value last set.
        public double ApplyMainRate { get; set; }
        public string ApplyMainRateGsid { get; set; }
        public string Code { get; set; }
        public int FbIsJg { get; set; }
        public double FbvalueDJ { get; set; }
        public int IsJg { get; set; }
        public string TotalCode { get; set; }
        public double TotalValue { get; set; }

        /// <summary>The catalog (its WBS number, GcCatalog.GcBhWbs) the environment item is for.</summary>
        public string Path { get; set; }

        /// <summary>The path (指标环境值) of the fee rate the item applies.</summary>
        public string FeeRateGsid { get; set; }

        /// <summary>The fee rate the item applies (1 until the analysis sets it).</summary>
        public float ApplyFeeRate { get; set; } = 1f;
    }

    public class Zbmb
    {
        public List<EnvItemList> EnvItemlist;

        public string ZbMbMc { get; set; }
    }
    #endregion
}
