namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    /// <summary>
    /// The check flags default to false, and BHMode and FilterIdx default to 0.
    /// </summary>
    public  class ListDataSearchParamClass
    {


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

    }



    public struct ListDataSearchParam
    {
        public string BH;
        public string MC;
        public string DW;
        public string TZ;

        public int FilterIdx;
        public override string ToString()
        {
            // The fields are joined without separators. BH "A" with MC "B" and BH "AB" with MC ""
            // both give "AB0", so use IsEq to compare.
            return BH + MC + DW + TZ + FilterIdx;
        }

        public bool IsEq(ListDataSearchParam p2)
        {
            // Each field is compared ordinally, so null and "" count as different here, even
            // though IsEmpty treats both as empty.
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
            // Whitespace-only text counts as empty, and a nonzero FilterIdx alone makes the
            // conditions non-empty.
            return string.IsNullOrWhiteSpace(BH) &&
                     string.IsNullOrWhiteSpace(MC) &&
                     string.IsNullOrWhiteSpace(DW) &&
                     string.IsNullOrWhiteSpace(TZ) &&
                     this.FilterIdx == 0;
        }
    }

}
