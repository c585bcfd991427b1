/*
 * A user-defined summary result whose currency mark and total come from the first record of the
 * SbHzItem two levels up its Parent chain. Its HashCode is its GetHashCode value as text.
 */
using System;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model.工具类.SbHz
{
    /// <summary>
    /// 自定义指标构建结果
    /// 这个分支直接放在定额结果之下
    /// </summary>
    [Serializable]
    public class SbItem : HLItem
    {
        /// <summary>
        /// 货币单位
        /// </summary>
        [XmlIgnore]
        public override string CC
        {
            get
            {
                // Parent.Parent must be an SbHzItem holding at least one record; otherwise the
                // cast throws InvalidCastException, or the indexer throws
                // ArgumentOutOfRangeException.
                SbHzItem sbHzItem = (SbHzItem)this.Parent.Parent;
                return sbHzItem[0].CC;
            }
        }
        /// <summary>
        /// 合计
        /// </summary>
        public override double HJ
        {
            get
            {
                SbHzItem sbHzItem = (SbHzItem)this.Parent.Parent;
                return sbHzItem[0].HJ;
            }
        }
        /// <summary>
        /// 指标哈希码
        /// </summary>
        [XmlIgnore]
        public string HashCode
        {
            get { return this.GetHashCode().ToString(); }
        }
        [XmlIgnore]
        public string HashCode2
        {
            get { return this.HashCode; }
        }
        public SbItem()
            : base()
        {
        }
    }
}
