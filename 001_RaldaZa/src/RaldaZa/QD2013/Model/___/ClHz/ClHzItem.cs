using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    //ClHzItem:材料汇总项目
    [Serializable]
    public class ClHzItem : ClHzBaseItem, IXmValue, IBaseValue, ICanAdjustElement, ITargetValueElement
    {
        /// <summary>
        /// ExtendInfo is not serialized, so it is null after binary deserialization until it is set
        /// again.
        /// </summary>
        [field: NonSerialized]
        public ClHzBaseItem ExtendInfo;
        /// <summary>
        /// 汇总的工料机明细;
        /// </summary>
        [field: NonSerialized]
        private List<HLRec> mLstHldt;
        /// <summary>
        /// These fields have no NonSerialized mark, so binary serialization keeps them, unlike
        /// ExtendInfo and mLstHldt.
        /// </summary>
        private string _xgbj;
        private XmValueStoreInfo mKzjValue;
        private XmValueStoreInfo mXgValue;
        private ClHzStatistics mTzqsStatistics;
        /// <summary>
        /// Left out of XML, and its backing list is not serialized, so the consumption records are
        /// not kept with the item.
        /// </summary>
        [XmlIgnore]
        public List<HLRec> HLRecList { get; }
        public string Note { get; set; }
        /// <summary>
        /// 控制价存储信息
        /// </summary>
        public XmValueStoreInfo ValueStore { get; set; }
        /// <summary>
        /// Every XmlIgnore member from here on is dropped when the item is saved as XML.
        /// </summary>
        [XmlIgnore]
        public double Factor { get; }
        [XmlIgnore]
        public override string Code { get; }
        [XmlIgnore]
        public bool IsCounted { get; }
        [XmlIgnore]
        public bool IsTemporary { get; }
        [XmlIgnore]
        public bool IsPrefab { get; }
        #region 为获取完整的人材机信息添加
        /// <summary>
        /// 人材机消耗量详细
        /// </summary>
        [XmlIgnore]
        public int HlCount { get; }
        /// <summary>
        /// 人材机消耗量
        /// </summary>
        [XmlIgnore]
        public HLRec this[int index] { get { return HLRecList[index]; } }
        /// <summary>
        /// 金结材料用量
        /// </summary>
        public double MaterialUsage { get; }
        public double MaterialTotal { get; }
        public double MaterialEquipmentTotal { get; }
        public double Ratio { get; }
        public double MaterialRatio { get; }
        #endregion

        /// <summary>
        /// The value kept in _xgbj.
        /// </summary>
        public string XGBJ
        {
            get { return this._xgbj; }
            set { this._xgbj = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string CLBH { get; set; }
        public string CLLB { get; set; }
        public double CLYL { get; set; }
        public string ClTypeThr { get; set; }
        public string CornerLabelText { get; set; }
        public decimal DrUnitPrice { get; set; }
        public string DwDeveloping { get; set; }
        public string E_UnitPrice { get; set; }
        public double GGSLHJ { get; set; }
        public string Gclname { get; set; }
        public string HaOrItemCode { get; set; }
        public string HzSz { get; set; }
        public bool IsBcp { get; set; }
        public double KZJHJ { get; set; }
        public string KcDW { get; set; }
        public bool KeepFirstStyle { get; set; }
        public string LBStr { get; set; }
        public string PPJ { get; set; }
        public double SL_HZ { get; set; }
        public double SL_HZ_SGSL { get; set; }
        public double ShiChangDanJia { get; set; }
        public double Singova { get; set; }
        public decimal Sjbj { get; set; }
        public int UnitPrice214 { get; set; }
        public string XGBJMX { get; set; }
        public string XH { get; set; }
        public double XJ { get; set; }
        public string 供应方式 { get; set; }
        public double 市场价 { get; set; }
        public bool 成品料 { get; set; }
        public double 新价 { get; set; }
        public string 材料编号 { get; set; }
        public string 检索编号 { get; set; }
        public bool 选中 { get; set; }
        public double DWKZJHJ { get; set; }
        public double DrCost { get; set; }
        public string FXGC_MC { get; set; }
        public double KZJDJ { get; set; }
    }
}
