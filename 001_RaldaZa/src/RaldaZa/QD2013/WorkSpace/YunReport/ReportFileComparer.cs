using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.WorkSpace.YunReport
{
    /// <summary>
    /// Orders the report folders for display: a name that starts with a number (e.g. "2.封面",
    /// "10 汇总表") by that number, before the names without one; equal numbers and the names
    /// without one by their text.
    /// </summary>
    public class ReportFileComparer
    {
        /// <summary>
        /// The order of the sub-folder names of parentDir. The order is taken from the names
        /// alone; parentDir only names the folder they are in.
        /// </summary>
        public IComparer<string> ReportCirectoryNamePlaceOrderByComparer(string parentDir)
        {
            return Comparer<string>.Create(CompareNames);
        }

        private static int CompareNames(string x, string y)
        {
            long? numberX = LeadingNumber(x);
            long? numberY = LeadingNumber(y);
            if (numberX.HasValue && numberY.HasValue && numberX.Value != numberY.Value)
                return numberX.Value.CompareTo(numberY.Value);
            if (numberX.HasValue != numberY.HasValue)
                return numberX.HasValue ? -1 : 1;
            return string.Compare(x, y, StringComparison.CurrentCulture);
        }

        private static long? LeadingNumber(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            int length = 0;
            while (length < name.Length && length < 18 && char.IsDigit(name[length]) && name[length] < 128)
                length++;
            if (length == 0)
                return null;
            return long.Parse(name.Substring(0, length));
        }
    }
}
