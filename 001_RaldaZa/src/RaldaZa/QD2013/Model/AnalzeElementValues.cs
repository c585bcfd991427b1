using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A row of an analysed element's divisions and items (IAnalzeElement.fbfxElss).
    /// </summary>
    public class FbfxEl
    {
        /// <summary>合计: the row is the element's total.</summary>
        public bool IsHeJi { get; set; }
    }

    /// <summary>
    /// An element's amount (JE) and quantity (SL) in the cost summary's indicator row
    /// (IAnalzeElement.GcFyhzZbItem).
    /// </summary>
    public class FyhzZbItem
    {
        public double JE { get; set; }
        public double SL { get; set; }
    }

    /// <summary>
    /// The analysis values an element gives (IAnalzeElement), worked out from its amount
    /// (GetJe), quantity (GetHjYl), feature factor (TZXS) and extended properties; the elements
    /// implementing IAnalzeElement hand their members on to these.
    /// </summary>
    public static class AnalzeElementValues
    {
        /// <summary>One row, the element's total.</summary>
        public static List<FbfxEl> FbfxEls(IAnalzeElement element)
        {
            return new List<FbfxEl> { new FbfxEl { IsHeJi = true } };
        }

        public static FyhzZbItem ZbItem(IAnalzeElement element)
        {
            return new FyhzZbItem { JE = element.GetJe(), SL = element.GetHjYl() };
        }

        /// <summary>
        /// The element's extended property of the name when it is a number, otherwise the base.
        /// </summary>
        public static double TotalValue(IAnalzeElement element, float baseValue, string name)
        {
            object value = null;
            double number;
            if (element.GetExtPropValue(name, ref value) && value != null
                && double.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
                    System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                return number;
            return baseValue;
        }
    }
}
