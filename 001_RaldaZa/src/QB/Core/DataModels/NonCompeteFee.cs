/*
 * Holds the data for a page that compares bidders' operating fees, using two serializable models
 * that are hidden from COM. NonCompeteFeeCompareDataModel is one row: a path, its own fee,
 * per-bidder cell lists, nested child rows, and dictionaries that group rows or cells by key.
 * NonCompeteFeeGridcellModel is one cell: a numeric value and its display text, style flags,
 * bidder and document references, and buttons. A cell with a ZjcsItem builds its location object
 * on first read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 竞标者经营费用对比页面 单元格展示数据格式。
    /// 一条路径及该路径下所有竞标者的竞标经营费用 构成一个该类型对象。
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class NonCompeteFeeCompareDataModel
    {
        public string GCMC { get; set; }       //工程名称
        public string Path { get; set; }       //带有类型的路径 如 (0)第一章工程量清单/(1)第一章总则/(2)第二章分户工程量清单
        public string Position { get; set; }   //排序号 如 1.1.1.1
        public string Type { get; set; }
        public string Name { get; set; }
        public string NameShow
        {
            get { return _nameShow; }
            set { _nameShow = value; }
        }
        public ElementType PathType { get; set; }
        public QtfzcItem QtfItem { get; set; }
        public ZjcsItem ZjcsItem { get; set; }
        public string locateUrl { get; set; }  //定位
        private string _nameShow;
        private string _feeandfeerate;
        public string FeeAndFeeRate {
            // Both branches return the same value, so the result is Fee formatted with the current
            // culture for every PathType. FeeRate plays no part in it. For example, a Fee of
            // 1200.50m gives "1200.50".
            get {
                if (PathType == ElementType.XmGcFbfxItemBuildingVersion)
                    return Fee.ToString();
                else
                    return Fee.ToString();
            }
            set
            {
                _feeandfeerate = value;
            }
        }
        /// <summary>
        /// Fee is the value behind the FeeAndFeeRate text, so changing it changes that text on the
        /// next read.
        /// </summary>
        public decimal Fee { get; set; }
        public decimal FeeRate { get; set; }
        public bool HiddenFX { get; set; }
        /// <summary>
        /// Each of these four lists holds one cell per bidder for one kind of value: fees, fee
        /// rates, other fees, and the Cszljmc entries.
        /// </summary>
        public List<NonCompeteFeeGridcellModel> BidderFees { get; set; }
        public List<NonCompeteFeeGridcellModel> BidderFeeRates { get; set; }
        public List<NonCompeteFeeGridcellModel> BidderOtherFees { get; set; }
        public List<NonCompeteFeeGridcellModel> BidderCszljmc { get; set; }
        /// <summary>
        /// Child rows of the same type, which lets a row nest other rows under its path.
        /// </summary>
        public List<NonCompeteFeeCompareDataModel> NonCompetes { get; set; }
        public bool Header { get; set; }                                //是否是表头
        public bool LastShow { get; set; }
        public long ZBDocumentID { get; set; }
        public int ChangeColorCount { get; set; }
        public bool IsGrsmz { get; set; }                               //是否所有竞标者的本单元格内容都相同
        public bool ContinueRes { get; set; }
        //计算结果对比 key 为该容器（1.取费表中该行计算结果对应的容器如(0.1)返工量加计价取费表--合同价款、2.取费表中该行对应的包含所有竞标者投标单位工程量清单的容器）的路径
        public Dictionary<string, List<NonCompeteFeeCompareDataModel>> NonCompetesGroupByPath { get; set; }
        //取数据来源 key 为该取费表中对该单元格赋值的路径 如 取费表X/建设期利息/建设期利息
        public Dictionary<decimal, List<NonCompeteFeeGridcellModel>> BidderOtherFeesGroupByValue { get; set; }
        //体积与临建面积 key 为汇总方式
        public Dictionary<string, List<NonCompeteFeeGridcellModel>> BidderCszljmcGroupByMCStr { get; set; }
        //符合Where条件的过滤器的综合计算结果
        public List<QdItemCompareResult> JgclresultsWherePosition { get; set; }
        /// <summary>The tender's cells of the row.</summary>
        public List<ReportBaseDataModel> 非竞争性报价清单1 { get; set; } = new List<ReportBaseDataModel>();
        /// <summary>The bids' cells of the row.</summary>
        public List<ReportBaseDataModel> 非竞争性报价清单2 { get; set; } = new List<ReportBaseDataModel>();
        /// <summary>1 when the row's cells come from the 表六 table, else 0.</summary>
        public int KzjId { get; set; }
    }

    /// <summary>
    /// 竞标者经营费用对比页面 
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class NonCompeteFeeGridcellModel
    {
        /// <summary>
        /// value is the number used for comparison. valueStr is what the cell shows, and nothing
        /// here keeps the two in step.
        /// </summary>
        public decimal value { get; set; }
        public string valueStr { get; set; }
        public string MCStr { get; set; }
        public bool ChangeColor { get; set; }
        public bool ChangeBackground { get; set; }
        public BidderResult BidderResult { get; set; }
        public Document ZBDocument { get; set; }
        /// <summary>
        /// Cache for LocationInfo. It stays null until it is read while ZjcsItem is set.
        /// </summary>
        private XmItemLocationInfo _locationInfo;
        public bool Header { get; set; }                                //是否是表头
        public ZjcsItem ZjcsItem { get; set; }
        public XmItemLocationInfo LocationInfo
        {
            get {
                // The location is built only on a read where the cache is empty and ZjcsItem is
                // non-null, and later reads return it. While ZjcsItem is null, each read returns
                // null and tries again. Once built, it is kept even if ZjcsItem is replaced
                // afterwards.
                if (_locationInfo == null && ZjcsItem != null)
                {
                    _locationInfo = new XmItemLocationInfo(ZjcsItem, XmItemLocationInfoMode.OnlyLocation);
                }
                return _locationInfo;
            }
        }
        /// <summary>
        /// None of the three constructors uses its arguments. Path, Position and item are not
        /// stored, so every property starts at its default, the same as with the parameterless
        /// constructor.
        /// </summary>
        public NonCompeteFeeGridcellModel(string Path, string Position)
        {

        }
        public NonCompeteFeeGridcellModel(string item)
        {

        }
        public NonCompeteFeeGridcellModel()
        {

        }
        public string btn_text { get; set; }
        public string font_css { get; set; }
        /// <summary>Links of the cell to its unit report and to the evaluation report.</summary>
        public ButtonModel DWRFBUTTON { get; set; }
        public ButtonModel DWBGBUTTON { get; set; }

    }
}
