/*
 * Carries the history search conditions in two shapes. ListDataSearchParamClass holds every option
 * of the search window, and ListDataSearchParam flattens them to four texts (BH, MC, DW, TZ) plus
 * FilterIdx. ToSearchParam builds the flat form and keeps the detailed one in Detail. ToClass goes
 * back the other way, returning that same Detail object when present and otherwise rebuilding
 * match conditions from the four texts. IsEq, IsEmpty and ToString work only on the flat fields.
 */
namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    public  class ListDataSearchParamClass
    {


        /// <summary>
        /// All check flags start false and both indexes start at 0.
        /// </summary>
        private bool _checkBH = false;
        private bool _checkMC = false;
        private bool _checkDW = false;
        private bool _checkTZ = false;
        private bool _checkSL = false;
        private bool _checkDJ = false;


        private int _bhMode = 0;
        private int _filterIdx = 0;



        public bool CheckBH
        {
            get { return this._checkBH; }
            set { this._checkBH = value; }
        }
        public bool CheckMC
        {
            get { return this._checkMC; }
            set { this._checkMC = value; }
        }
        public bool CheckDW
        {
            get { return this._checkDW; }
            set { this._checkDW = value; }
        }
        public bool CheckTZ
        {
            get { return this._checkTZ; }
            set { this._checkTZ = value; }
        }
        public bool CheckSL
        {
            get { return this._checkSL; }
            set { this._checkSL = value; }
        }
        public bool CheckDJ
        {
            get { return this._checkDJ; }
            set { this._checkDJ = value; }
        }


        public int BHMode
        {
            get { return this._bhMode; }
            set { this._bhMode = value; }
        }
        public int FilterIdx
        {
            get { return this._filterIdx; }
            set { this._filterIdx = value; }
        }

        public ListDataSearchParamClass()
        {
        }

        /// <summary>自由查找的文字（为空时按匹配条件查找）</summary>
        public string SearchText { get; set; }
        public string MatchMCText { get; set; }
        public string MatchTzText { get; set; }
        /// <summary>编号范围：-1 无，0 等于，1 大于等于，2 小于等于，3 大于，4 小于，5 包括区间，6 不包括区间，-2 原样文字</summary>
        public int? MatchBHRange { get; set; }
        public int? MatchBHStart { get; set; }
        public int? MatchBHEnd { get; set; }
        public string OribeMatchBHText { get; set; }
        public bool MatchBHAnd { get; set; }
        public string MatchDWText { get; set; }
        public bool MatchDWAnd { get; set; }
        public bool MatchPriceAnd { get; set; }
        public bool MatchSlAnd { get; set; }
        /// <summary>勾选的匹配字段（以 '│' 分隔）</summary>
        public string MatchMode { get; set; } = "子目名称";

        /// <summary>
        /// 查找条件：自由查找的文字作名称条件；匹配查找时取勾选的名称、特征、单位与编号。
        /// </summary>
        public ListDataSearchParam ToSearchParam()
        {
            // Detail keeps this object itself, so later edits to it are seen through the returned
            // parameter's ToClass.
            var p = new ListDataSearchParam { FilterIdx = this.FilterIdx, Detail = this };
            // Non-blank free text wins: only MC is set, and TZ, DW and BH stay null.
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                p.MC = SearchText;
                return p;
            }
            p.MC = MatchMCText;
            p.TZ = MatchTzText;
            p.DW = MatchDWText;
            // With MatchBHRange -2 the typed text is used as is; otherwise the start number is
            // used, else the end; e.g. start null and end 5 gives "5", and both null gives null.
            p.BH = MatchBHRange == -2 ? OribeMatchBHText : (MatchBHStart ?? MatchBHEnd)?.ToString();
            return p;
        }

    }



    public class ListDataSearchParam
    {
        public string BH;
        public string MC;
        public string DW;
        public string TZ;

        public int FilterIdx;
        public override string ToString()
        {
            // Plain concatenation with no separator; e.g. BH "1", MC "A", DW and TZ null,
            // FilterIdx 0 gives "1A0".
            return BH + MC + DW + TZ + FilterIdx;
        }

        public bool IsEq(ListDataSearchParam p2)
        {
            // Strings are compared exactly, so null and an empty string count as different here,
            // unlike in IsEmpty.
            return this.BH == p2.BH &&
                   this.MC == p2.MC &&
                   this.DW == p2.DW &&
                   this.TZ == p2.TZ &&
                   this.FilterIdx == p2.FilterIdx;
        }

        /// <summary>
        /// 所有条件都为空
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // Blank or whitespace-only texts count as empty; any non-zero FilterIdx makes the
            // parameter non-empty.
            return string.IsNullOrWhiteSpace(BH) &&
                     string.IsNullOrWhiteSpace(MC) &&
                     string.IsNullOrWhiteSpace(DW) &&
                     string.IsNullOrWhiteSpace(TZ) &&
                     this.FilterIdx == 0;
        }

        /// <summary>The window's conditions these were made from, if any.</summary>
        public ListDataSearchParamClass Detail;

        /// <summary>Gives the history search's minimum hours when it asks.</summary>
        public System.Func<double> GetMinHours;

        /// <summary>
        /// The window's conditions: those they were made from, else the four texts as match
        /// conditions (名称, 特征, 单位, and 编号 kept as typed).
        /// </summary>
        public ListDataSearchParamClass ToClass()
        {
            // Returns the stored object itself, not a copy.
            if (Detail != null)
                return Detail;
            // The AND flags are set only for non-blank texts, and range -2 keeps BH as text, so
            // calling ToSearchParam on the result (with no SearchText) gives back the same BH, MC,
            // DW, TZ and FilterIdx.
            return new ListDataSearchParamClass
            {
                FilterIdx = FilterIdx,
                MatchMCText = MC,
                MatchTzText = TZ,
                MatchDWText = DW,
                MatchDWAnd = !string.IsNullOrWhiteSpace(DW),
                MatchBHRange = -2,
                OribeMatchBHText = BH,
                MatchBHAnd = !string.IsNullOrWhiteSpace(BH),
            };
        }
    }

}
