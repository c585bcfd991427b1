/*
 * Abstract valuation element carrying a calculation flag and calculation details, both kept out of
 * serialization, and an expression string that starts empty.
 */
using RaldaZa.Framework.Core;
using System;


namespace RaldaZa.QD2013.Model
{
    [Serializable]
    /// <summary>
    /// 自定义值标签
    /// </summary>
    public abstract class CustomValueElement : ValuationElement
    {
        /// <summary>
        /// 计算成功标志
        /// </summary>
        [NonSerialized]
        [TreeLeafNode]
        public bool Calced = false;
        /// <summary>
        /// CalcedInfo is skipped by both binary and XML serialization, so it is null after either
        /// kind of load.
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        public ICalcedInfo CalcedInfo = null;
        string _Expression = "";
        /// <summary>
        /// The new modifier hides a Default member inherited from the base type.
        /// </summary>
        new static CustomValueElement Default;
    }
}
