/*
 * Orders material data with IsMore set after those without (returning ±2), then by code. When both
 * codes are longer than 13 characters, only the parts from index 13 are compared; otherwise the
 * whole codes are compared, culture-aware and case-sensitive.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace RaldaZa.QD2013.Consumption.Forms
{
	public class ComparisonClItemXxj : System.Collections.Generic.Comparer<RaldaZa.QD2013.IMaterialData>
	{
		private int CompareValue(double value1, double value2)
		{
			int result;
			if (value1 == value2)
			{
				result = 0;
			}
			else
			{
				result = ((value1 < value2) ? -1 : 1);
			}
			return result;
		}

		public override int Compare(RaldaZa.QD2013.IMaterialData item1, RaldaZa.QD2013.IMaterialData item2)
		{
			int result;
			if (item1.IsMore != item2.IsMore)
			{
				if (item1.IsMore)
				{
					result = 2;
				}
				else
				{
					result = -2;
				}
			}
			else
			{
				// Example: two 16-character codes ending 001 and 002 compare as 001 against 002.
				bool isXxj = item1.Code.Length > 13 && item2.Code.Length > 13;
				int result2;
				if (isXxj)
				{
					result2 = item1.Code.Substring(13).CompareTo(item2.Code.Substring(13));
				}
				else
				{
					result2 = StringComparer.Create(System.Globalization.CultureInfo.CurrentCulture, false).Compare(item1.Code, item2.Code);
				}
				result = result2;
			}
			return result;
		}
	}
}
