/*
 * One consumption record, linked to its HLItem through a public field that binary serialization
 * skips, carrying the quantity and material usage (CLYL) that ClHzItem.FromDrXh copies into a
 * summary row as SL and DrQuantity. Every property is XmlIgnore, so none of them is written to
 * XML.
 */
using System;
using System.Xml.Serialization;
namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 人材机消耗量
    /// </summary>
    [Serializable]
    public class HLRec : Element
    {
        [field: NonSerialized]
        public HLItem HlItem;
        private double mdblSumHlCons = 0;
        private double mdblSumHlConsJsj = 0;
        /// <summary>
        /// 工料机代表ID
        /// </summary>
        [XmlIgnore]
        public string DEBH { get; }
        /// <summary>
        /// 工料机当前单位
        /// </summary>
        [XmlIgnore]
        public string DEDW { get; }
        [XmlIgnore]
        public double ProjectQuantity { get; }
        /// <summary>
        /// 工料机工程量
        /// </summary>
        [XmlIgnore]
        public double Quantity { get; set; }
        /// <summary>
        /// 工料机材料用量
        /// </summary>
        [XmlIgnore]
        public double CLYL { get; set; }
        /// <summary>
        /// 工料机定额名称
        /// </summary>
        [XmlIgnore]
        public string ItemName { get; }
    }
}
