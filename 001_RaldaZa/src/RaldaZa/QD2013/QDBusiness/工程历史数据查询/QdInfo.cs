using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.QDBusiness.工程历史数据查询
{
    /// <summary>
    /// A bill-of-quantities record used in historical project search.
    /// </summary>
    public class QdInfo : IXmInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string BH { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string MC { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string DW { get; set; }
        public string LB { get; set; }
        //工程量
        public double SL { get; set; }
        public double DJ { get; set; }
        public string TZ { get; set; }
        public long RyjFileId { get; set; }
        public int Idx { get; set; }
        public string ImportRYJJLSJ { get; set; }

        /// <summary>
        /// Gives the "BH MC DW" text, joined with single spaces.
        /// </summary>
        public string DES
        {
            get
            {
                return ToString();
            }
        }

        public string RYJJLSJ { get; set; }


        /// <summary>
        /// Returns "" when there are no rations, and "[\n]" for an empty list.
        /// </summary>
        public string RationsAsJson()
        {
            if (RationItems == null)
            {
                return "";
            }
            List<string> strs = RationItems.Select(p => p.ToJson()).ToList();
            return "[\n" + String.Join(",\n", strs) + "]";
        }

        public void ReadRationFromJson(string json)
        {
            // Null or empty text leaves any existing rations unchanged. Otherwise they are
            // replaced entirely, and the text must be a JSON array of string-to-string objects.
            if(string.IsNullOrEmpty(json))
            {
                return;
            }
            RationItems = new List<RationInfo>();
            List<Dictionary<string,string>> dics = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(json);
            foreach(Dictionary<string,string> dic in dics)
            {
                RationInfo rat = new RationInfo();
                rat.FromJsonDictionary(dic);
                RationItems.Add(rat);
            }
        }

        public List<RationInfo> RationItems { get; set; }

        /// <summary>
        /// These hold per-search state and are marked to be left out of serialization.
        /// </summary>
        [NonSerialized]
        public float Score;
        [NonSerialized]
        public bool IsHighMatchedKeyWord;
        [NonSerialized]
        public string KeyWord;

        public override string ToString()
        {
                return string.Format("{0} {1} {2}", BH,MC,DW);
        }
        public IEnumerable<RationInfo> GetRations()
        {
            // With no stored rations, a single ration "X1" is built from SL and DJ. It is created
            // fresh on every call and is never stored.
            if(RationItems!=null)
            {
                return RationItems;
            }
            else
            {
                List<RationInfo> ratis = new List<RationInfo>();
                RationInfo rai = new RationInfo();
                rai.ID = "X1";
                rai.CJL = SL.ToString();
                rai.DJ = DJ;

                rai.DMQC = this.ToString();
                rai.QDDJ = DJ.ToString();
                rai.QDDW = this.DW;
                ratis.Add(rai);
                return ratis;
            }
        }

        public GcRyjInfo GetRyjInfo()
        {
            GcRyjInfo gryj = new GcRyjInfo();
            gryj.FromQDInfo(this);
            return gryj;
        }
        public string GetQdDW()
        {
            return DW;
        }

        /// <summary>
        /// The entry this one lies under in a search result (the project of a bill item); its
        /// rations walk up through it to their GcRyjInfo. Left out of serialization like
        /// RationInfo.Parent.
        /// </summary>
        [NonSerialized]
        internal QdInfo Parent;

        /// <summary>
        /// 项目名称: the name the entry is known by in the search result (RationInfo.GetIdx joins
        /// the names of its project and bill item).
        /// </summary>
        public string XMMC { get; set; }

        /// <summary>
        /// 单位系数: the factor the unit is written with, shown before the unit as "(100)m3"; 0 for
        /// none.
        /// </summary>
        public int DWXS { get; set; }

        /// <summary>The record of no search (nothing found).</summary>
        public static QdInfo Default { get; } = new QdInfo();

        /// <summary>The history record's id: its project file and its place there.</summary>
        public string Id { get; set; }

        public string TstId { get; set; }

        public string Wind { get; set; }

        /// <summary>True for a record found in the history data (not made from the item itself).</summary>
        public bool DataSrc { get; set; }

        /// <summary>The history bill item found, with its rations.</summary>
        [JsonIgnore]
        public HistoryXmInfo XmInfo { get; set; }

        /// <summary>The price range the record's prices give, as shown to the user.</summary>
        public string MatchPriceDetailRange { get; set; }

        [NonSerialized]
        public float RatedScore;
        [NonSerialized]
        public float FoundScore;
        [NonSerialized]
        public float Cl数量Score;
        [NonSerialized]
        public float CldScore;

        /// <summary>区域 code of the record (the first 2 digits of its code).</summary>
        public string QqCode { get { return BH != null && BH.Length >= 2 ? BH.Substring(0, 2) : BH; } }

        /// <summary>The 9-digit code the record matches by.</summary>
        public string QdCode { get { return BH != null && BH.Length >= 9 ? BH.Substring(0, 9) : BH; } }

        public string QdName { get { return MC; } }

        public string ProcutType { get { return LB; } }

        /// <summary>The record as an index document (one JSON line).</summary>
        public string ToDocument()
        {
            return JsonConvert.SerializeObject(this, Formatting.None);
        }
            /// <summary>预算上限（未给时为空）</summary>
        public double? YsUplimit { get; set; }
        /// <summary>预算下限（未给时为空）</summary>
        public double? YsLowerlimit { get; set; }
        /// <summary>预算值</summary>
        public double YsValue { get; set; }
        /// <summary>材料成本占比（%）</summary>
        public double ZjlCb { get; set; }
        public string ZjlCbString { get; set; }
        /// <summary>人工占比（%）</summary>
        public double ZjlRg { get; set; }
        public string ZjlRgString { get; set; }
        [NonSerialized]
        public bool IsChanged;
        [NonSerialized]
        public bool IsReplaceMarket;
        [NonSerialized]
        public ReplaceMarketMode MarketMode;
        [NonSerialized]
        public bool IsReplaceFeatures;
        [NonSerialized]
        public bool IsReplaceFlat;
        [NonSerialized]
        public bool IsReplaceWenDu;
        /// <summary>The record's code (BH).</summary>
        public string Qdbh { get { return BH; } }
        /// <summary>1 草稿, 2 重复, else none.</summary>
        public int FileFlag { get; set; }
        /// <summary>子目, 标题 or 序号.</summary>
        public string ZjType { get; set; }

        /// <summary>The record as a row handed to 调用 (its code, name, unit, features and rations).</summary>
        public RaldaZa.QD2013.QDBusiness.DocRowInfo AsDocRowInfo()
        {
            return new RaldaZa.QD2013.QDBusiness.DocRowInfo { XmInfo = this };
        }
    }
}
