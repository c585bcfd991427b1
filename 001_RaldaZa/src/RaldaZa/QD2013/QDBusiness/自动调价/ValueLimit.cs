using System;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// Serializable lets a whole range, including its display strings and remark, go through .NET
    /// serialization.
    /// </summary>
    [Serializable]
    public class ValueLimit
    {
        private double? _minValue;
        private double? _maxValue;

        public ValueLimit()
        {
        }

        /// <summary>
        /// The class itself never rounds with Digits; it is only stored.
        /// </summary>
        public ValueLimit(int digits)
        {
            Digits = digits;
        }

        ///<summary>
        ///精确度
        ///</summary>
        public int Digits { get; set; }

        ///<summary>
        ///最小值
        ///</summary>
        public double? MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        ///<summary>
        ///固定MinValue值
        ///</summary>
        public void FixMinValue(double? value)
        {
            // Writes the same field as the MinValue setter, so both paths have the same effect.
            _minValue = value;
        }

        ///<summary>
        ///最大值
        ///</summary>
        public double? MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }


        ///<summary>
        ///固定MaxValue值
        ///</summary>
        public void FixMaxValue(double? value)
        {
            // Writes the same field as the MaxValue setter, so both paths have the same effect.
            _maxValue = value;
        }
        

        /// <summary>
        /// 用于给用户看的最小值
        /// </summary>
        public double MinPValueForShow { get; set; }

        /// <summary>
        /// 用于给用户看的最大值
        /// </summary>
        public double MaxPValueForShow { get; set; }


        /// <summary>
        /// 用于给用户看的最小值
        /// </summary>
        public string MinPValue { get; set; }

        /// <summary>
        /// 用于给用户看的最大值
        /// </summary>
        public string MaxPValue { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// Whether the value lies in the range (a missing bound does not limit).
        /// </summary>
        public bool IsMatchType<T>(double value) where T : ValueLimit
        {
            return (MinValue == null || value >= MinValue.Value) && (MaxValue == null || value <= MaxValue.Value);
        }
    }
}
