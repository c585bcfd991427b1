namespace RaldaZa.QD2013.Model.组价
{
    public class ZjQueryParams
    {
        /// <summary>
        /// The flags are independent; both sort flags may be set together, as nothing here makes
        /// them exclusive.
        /// </summary>
        public bool MatchBH { get; set; }
        public bool MatchMC { get; set; }
        public bool MatchTZ { get; set; }
        public bool SortByTime { get; set; }
        public bool SortByHot { get; set; }

        public string BH { get; set; }

        public string MC { get; set; }

        public string TZ { get; set; }

        public string DW { get; set; }

        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        public string 工程类型名称 { get; set; }
        public string 工程类型编号 { get; set; }
        public string 民营 { get; set; }
        public string 调用范围 { get; set; }
        public string 清单项目编码 { get; set; }
        public string 专业名称 { get; set; }
        public string SpecialtyTypeCode { get; set; }
        public string 单位工程 { get; set; }
        public string 子单位工程 { get; set; }
        /// <summary>The tags a composition must carry one of (none: any).</summary>
        public System.Collections.Generic.List<string> Tags { get; set; }
        /// <summary>The bill items whose rations make the library's compositions.</summary>
        public System.Collections.Generic.List<XmItem> Bills { get; set; }
    }
}
