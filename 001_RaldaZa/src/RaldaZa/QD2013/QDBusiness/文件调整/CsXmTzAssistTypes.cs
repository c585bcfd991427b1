using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.QDBusiness.文件调整
{
    /// <summary>
    /// How a measure-item adjustment helper (CsXmTzAssistHelper) works for a calculation.
    /// </summary>
    public class CsXmTzAssistParam
    {
        public int AdjustCodeKind { get; set; }
        public ProjectCalctor ProjectCalctor { get; set; }
        public bool NeedCopy { get; set; }
        public int Term { get; set; }
        public bool NeedAutoCompleteCode { get; set; }
        public bool ShouldCalcCsxmXmlbAfterFJ { get; set; }
    }

    /// <summary>
    /// The rate adjustments (费率调整) of the measure items by the data of a rate standard.
    /// </summary>
    public class CsJgItem
    {
        /// <summary>
        /// The rate adjustment the standard's data gives; null when it gives none (the program ships no rate
        /// adjustments).
        /// </summary>
        public FltzJjgdItem GetNewFltzJjgd(DeriveData data)
        {
            return null;
        }
    }

    /// <summary>
    /// A rate adjustment of a standard: its result.
    /// </summary>
    public class FltzJjgdItem
    {
        public FltzResultValue ResultValue { get; } = new FltzResultValue();
    }

    public class FltzResultValue
    {
        public ShareCodeValues ShareCodeValues { get; } = new ShareCodeValues();
    }

    /// <summary>
    /// The values a rate adjustment shares, by position.
    /// </summary>
    public class ShareCodeValues
    {
        private readonly System.Collections.Generic.List<double> _values = new System.Collections.Generic.List<double>();

        /// <summary>
        /// The value at the position; 1 (no change) when there is none.
        /// </summary>
        public double GetDoubleValue(int index)
        {
            return index >= 0 && index < _values.Count ? _values[index] : 1.0;
        }
    }
}
