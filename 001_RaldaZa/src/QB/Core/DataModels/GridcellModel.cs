/*
 * Holds one cell of a comparison grid as a plain data carrier. It stores the displayed text,
 * quantity and control-price numbers, fee and rate strings with their background css and not-null
 * flags, colour flags, per-bidder values and lists of fee-split results. No member computes
 * anything: each property only reads or writes its backing field, so later readers see exactly
 * what a caller set. Nothing links the flags to the values they describe, so a caller that changes
 * Fee or Rate must also update FeeNotNull, RateNotNull and the colour or css fields.
 */
using QB.Core.Evaluations;
using QB.Model;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 表格单元格
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class GridcellModel
    {
        /// <summary>
        /// A compare tree row: set for comparison (IsSetting), the item it shows (DataSetting), its
        /// name and remark, and per bidder N (1 to 10) the value shown.
        /// </summary>
        public bool IsSetting { get; set; }
        /// <summary>
        /// DataSetting is typed as object, so any item can be stored here, and readers must cast it
        /// back to whatever type the filling code put in.
        /// </summary>
        public object DataSetting { get; set; }
        public string Name { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// The ten bidder slots are separate properties with no indexer over them, so code that
        /// fills or reads them must name each one from bidder1Value to bidder10Value.
        /// </summary>
        public string bidder1Value { get; set; }
        public string bidder2Value { get; set; }
        public string bidder3Value { get; set; }
        public string bidder4Value { get; set; }
        public string bidder5Value { get; set; }
        public string bidder6Value { get; set; }
        public string bidder7Value { get; set; }
        public string bidder8Value { get; set; }
        public string bidder9Value { get; set; }
        public string bidder10Value { get; set; }

        /// <summary>
        /// _Value backs the lowercase value property; the setter stores its argument unchanged,
        /// with no trimming or null check, so a cell that was never set reads as null.
        /// </summary>
        private string _Value;
        /// <summary>
        /// 单元格内容
        /// </summary>
        public string value
        {
            get { return _Value; }
            set
            {
                _Value = value;
            }
        }
        /// <summary>
        /// SLvalue and KZJvalue are decimals, so an unset cell reads as 0 and cannot be told apart
        /// from a real zero quantity or price.
        /// </summary>
        private decimal _SLvalue;
        /// <summary>
        /// 单元格内容
        /// </summary>
        public decimal SLvalue
        {
            get { return _SLvalue; }
            set
            {
                _SLvalue = value;
            }
        }
        private decimal _KZJvalue;
        /// <summary>
        /// 单元格内容
        /// </summary>
        public decimal KZJvalue
        {
            get { return _KZJvalue; }
            set
            {
                _KZJvalue = value;
            }
        }
        /// <summary>
        /// Fee and Rate are kept as strings, so any numeric comparison or formatting is left to
        /// whoever reads them.
        /// </summary>
        private string _Fee;
        /// <summary>
        /// 费用
        /// </summary>
        public string Fee
        {
            get { return _Fee; }
            set
            {
                _Fee = value;
            }
        }
        private string _Rate;
        /// <summary>
        /// 费率
        /// </summary>
        public string Rate
        {
            get { return _Rate; }
            set
            {
                _Rate = value;
            }
        }
        /// <summary>
        /// The three colour flags start false and change only when a caller sets them.
        /// </summary>
        private bool _IsChangeColor;
        /// <summary>
        /// 是否更改前景色
        /// </summary>
        public bool IsChangeColor { get { return _IsChangeColor; } set { _IsChangeColor = value; } }
        private bool _IsChangBackground;
        /// <summary>
        /// 是否更改背景色
        /// </summary>
        public bool IsChangBackground { get { return _IsChangBackground; } set { _IsChangBackground = value; } }
        private bool _SlIsChangeColor;
        /// <summary>
        /// 数量是否更改颜色
        /// </summary>
        public bool SlIsChangeColor { get { return _SlIsChangeColor; } set { _SlIsChangeColor = value; } }
        /// <summary>
        /// BidderResult and ZBDocument hold references to objects built elsewhere; the cell never
        /// creates them, so they stay null until assigned.
        /// </summary>
        private BidderResult _BidderResult;
        /// <summary>
        /// 费用审查结果
        /// </summary>
        public BidderResult BidderResult { get { return _BidderResult; } set { _BidderResult = value; } }
        private Document _ZBDocument;
        /// <summary>
        /// 对应的招标文件
        /// </summary>
        public Document ZBDocument { get { return _ZBDocument; } set { _ZBDocument = value; } }




        /// <summary>
        /// The css strings are stored exactly as given, and this class supplies no default, so an
        /// unset background reads as null.
        /// </summary>
        private string _FeeBackground_css;
        /// <summary>
        /// 费用背景色
        /// </summary>
        public string FeeBackground_css
        {
            get { return _FeeBackground_css; }
            set { _FeeBackground_css = value; }
        }
        private string _RateBackground_css;
        /// <summary>
        /// 费率背景色
        /// </summary>
        public string RateBackground_css
        {
            get { return _RateBackground_css; }
            set { _RateBackground_css = value; }
        }

        /// <summary>
        /// RateNotNull and FeeNotNull are independent of Rate and Fee. For example, setting Rate to
        /// "3%" leaves RateNotNull false until a caller also sets it.
        /// </summary>
        private bool _RateNotNull;
        /// <summary>
        /// 费率是否不为空
        /// </summary>
        public bool RateNotNull
        {
            get { return _RateNotNull; }
            set { _RateNotNull = value; }
        }
        private bool _FeeNotNull;
        /// <summary>
        /// 费用是否不为空
        /// </summary>
        public bool FeeNotNull
        {
            get { return _FeeNotNull; }
            set { _FeeNotNull = value; }
        }


        /// <summary>
        /// FeeSplit and the four FeeSplitClass lists start null because the constructor assigns
        /// nothing, so check for null before iterating them.
        /// </summary>
        private List<string> _FeeSplit;
        /// <summary>
        /// 拆分费
        /// </summary>
        public List<string> FeeSplit
        {
            get { return _FeeSplit; }
            set { _FeeSplit = value; }
        }

        /// <summary>
        /// The Dif pair and the All pair share an element type and summaries; which results go into
        /// which list is decided by the code that fills them.
        /// </summary>
        private List<FeeSplitClass> difDwgcFeeSplitList;
        /// <summary>
        /// 单位工程质量评审结果
        /// </summary>
        public List<FeeSplitClass> DifDwgcFeeSplitList
        {
            get { return difDwgcFeeSplitList; }
            set { difDwgcFeeSplitList = value; }
        }

        private List<FeeSplitClass> difGcFeeSplitList;
        /// <summary>
        /// 工程费质量评审结果
        /// </summary>
        public List<FeeSplitClass> DifGcFeeSplitList
        {
            get { return difGcFeeSplitList; }
            set { difGcFeeSplitList = value; }
        }


        private List<FeeSplitClass> allDwgcFeeSplitList;
        /// <summary>
        /// 单位工程质量评审结果
        /// </summary>
        public List<FeeSplitClass> AllDwgcFeeSplitList
        {
            get { return allDwgcFeeSplitList; }
            set { allDwgcFeeSplitList = value; }
        }

        private List<FeeSplitClass> allGcFeeSplitList;
        /// <summary>
        /// 工程费质量评审结果
        /// </summary>
        public List<FeeSplitClass> AllGcFeeSplitList
        {
            get { return allGcFeeSplitList; }
            set { allGcFeeSplitList = value; }
        }

        /// <summary>
        /// Leaves every field at its default: strings, lists and references null, decimals 0,
        /// booleans false.
        /// </summary>
        public GridcellModel()
        {

        }
    }
}
