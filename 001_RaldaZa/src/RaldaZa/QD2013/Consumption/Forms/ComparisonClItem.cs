/*
 * Orders material data by a chain of keys, each consulted only when the earlier ones tie. The keys
 * are IsMore (true sorts last), then source category 0 to 2 ascending, then the IsKellySource flag
 * (true last), then a leading number before a dash, ascending. Next comes source year-month with
 * newer first, then the whole source as a number ascending with numbers after non-numbers, and
 * finally a culture-aware, case-sensitive string comparison. Year-month comes from SourceYear and
 * SourceMonth when both are set, or else from digits in Source. Category comes from SourceCategory
 * when its normalized code is at most 2, or else from the Source text.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.Consumption.Forms
{
	public partial class ComparisonClItem : System.Collections.Generic.Comparer<RaldaZa.QD2013.IMaterialData>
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

		private bool TryParseSourceYearMonth(string source, out int yearMonth)
		{
			bool result;
			if (string.IsNullOrWhiteSpace(source))
			{
				yearMonth = 0;
				result = false;
			}
			else
			{
				// The first run of digits and the next two digits, with any non-digits between,
				// are joined: "2019/03" gives 201903. A joined value too long for int fails
				// TryParse and returns false.
				Regex regex = new Regex("(\\d+)\\D*(\\d{2})\\D*");
				if (!regex.IsMatch(source))
				{
					yearMonth = 0;
					result = false;
				}
				else
				{
					Match match = regex.Match(source);
					if (!int.TryParse(match.Groups[1].Value + match.Groups[2].Value, out yearMonth))
					{
						yearMonth = 0;
						result = false;
					}
					else
					{
						result = true;
					}
				}
			}
			return result;
		}

		private bool TryGetSourceYearMonth(RaldaZa.QD2013.IMaterialData item, out int yearMonth)
		{
			bool result;
			if (item == null)
			{
				yearMonth = 0;
				result = false;
			}
			else if (item.SourceYear.HasValue && item.SourceMonth.HasValue)
			{
				// Same scale as the parsed form: year 2019 and month 3 give 201903.
				yearMonth = item.SourceYear.Value * 100 + item.SourceMonth.Value;
				result = true;
			}
			else
			{
				result = this.TryParseSourceYearMonth(item.Source, out yearMonth);
			}
			return result;
		}

		private int GetSourceCategory(string source)
		{
			int result;
			if (string.IsNullOrWhiteSpace(source))
			{
				result = 2;
			}
			else
			{
				string normalized = RaldaZa.QD2013.Consumption.Forms.ComparisonClItem.NormalizeSourceCategory(source);
				// Runs on the normalized text: ordinal equality with either English marker, or
				// containing either listed marker, gives 0.
				if (normalized.Equals("imported", System.StringComparison.Ordinal) || normalized.Equals("new_import", System.StringComparison.Ordinal) || normalized.Contains("引进") || normalized.Contains("新材料"))
				{
					result = 0;
				}
				else if (normalized.Contains("示例供应商") || normalized.Contains("自有"))
				{
					result = 1;
				}
				else
				{
					result = 2;
				}
			}
			return result;
		}

		private int GetSourceCategory(RaldaZa.QD2013.IMaterialData item)
		{
			int result;
			if (item == null)
			{
				result = 2;
			}
			else
			{
				int category = RaldaZa.QD2013.Consumption.Forms.ComparisonClItem.NormalizeSourceCategoryCode(item.SourceCategory);
				// Any code of at most 2 is used as is, negative values included; larger codes fall
				// back to reading Source.
				if (category <= 2)
				{
					result = category;
				}
				else
				{
					result = this.GetSourceCategory(item.Source);
				}
			}
			return result;
		}

		public override int Compare(RaldaZa.QD2013.IMaterialData item1, RaldaZa.QD2013.IMaterialData item2)
		{
			int result;
			// Returns ±2 rather than ±1; sorting uses only the sign, and an item with IsMore set
			// sorts after one without.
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
				int source1OrderCode = this.GetSourceCategory(item1);
				int source2OrderCode = this.GetSourceCategory(item2);
				if (source1OrderCode != source2OrderCode)
				{
					// Lower categories sort first, so 0 comes before 1 and 2.
					result = source1OrderCode.CompareTo(source2OrderCode);
				}
				else
				{
					// Null sources count as empty from here on, though IsKellySource still
					// receives the raw value.
					string source1 = item1.Source ?? string.Empty;
					string source2 = item2.Source ?? string.Empty;
					bool isKellySource1 = RaldaZa.QD2013.Consumption.Forms.ComparisonClItem.IsKellySource(item1.Source);
					bool isKellySource2 = RaldaZa.QD2013.Consumption.Forms.ComparisonClItem.IsKellySource(item2.Source);
					if (isKellySource1 != isKellySource2)
					{
						result = (isKellySource1 ? 1 : -1);
					}
					else
					{
						bool isHasNum1 = false;
						string word1 = null;
						foreach (char c in source1)
						{
							if (char.IsDigit(c))
							{
								isHasNum1 = true;
								break;
							}
						}
						bool isHasNum2 = false;
						string word2 = null;
						foreach (char c in source2)
						{
							if (char.IsDigit(c))
							{
								isHasNum2 = true;
								break;
							}
						}
						if (isHasNum1 && isHasNum2)
						{
							word1 = new string((from c in source1
							where !char.IsDigit(c)
							select c).ToArray<char>());
							word2 = new string((from c in source2
							where !char.IsDigit(c)
							select c).ToArray<char>());
						}
						else
						{
							using (IEnumerator<char> nonAsciiEnumerator1 = source1.Where((char s) => s > '\u007f').GetEnumerator())
							{
								while (nonAsciiEnumerator1.MoveNext())
								{
									char c = nonAsciiEnumerator1.Current;
									isHasNum1 = true;
									break;
								}
							}
							using (IEnumerator<char> nonAsciiEnumerator2 = source2.Where((char s) => s > '\u007f').GetEnumerator())
							{
								while (nonAsciiEnumerator2.MoveNext())
								{
									char c = nonAsciiEnumerator2.Current;
									isHasNum2 = true;
									break;
								}
							}
							if (isHasNum1 && isHasNum2)
							{
								word1 = new string((from c in source1
								where c <= '\u007f'
								select c).ToArray<char>());
								word2 = new string((from c in source2
								where c <= '\u007f'
								select c).ToArray<char>());
							}
						}
						if (!string.IsNullOrEmpty(word1) && !string.IsNullOrEmpty(word2) && (isHasNum1 ^ isHasNum2))
						{
							result = (isHasNum1 ? 1 : -1);
						}
						else
						{
							// When both sources contain a dash, the parts before the first dash
							// are compared as numbers in ascending order. Both parts must parse in
							// the current culture, or the later keys are used instead.
							string[] time1 = source1.Split(new char[]
							{
								'-'
							});
							string[] time2 = source2.Split(new char[]
							{
								'-'
							});
							double dashValue1 = 0;
							double dashValue2 = 0;
							// Example: "10-01" against "2-05" compares 10 with 2 and returns 1, so
							// the first item sorts after the second and later keys are not
							// consulted.
							if (time1.Length >= 2 && time2.Length >= 2 && double.TryParse(time1[0], out dashValue1) && double.TryParse(time2[0], out dashValue2))
							{
								result = this.CompareValue(dashValue1, dashValue2);
							}
							else
							{
								int sourceYearMonth1 = 0;
								int sourceYearMonth2 = 0;
								// Both items must yield a year-month; && skips the second call
								// when the first fails, which leaves canCompareMonth false.
								bool canCompareMonth = this.TryGetSourceYearMonth(item1, out sourceYearMonth1) && this.TryGetSourceYearMonth(item2, out sourceYearMonth2);
								if (canCompareMonth && sourceYearMonth1 != sourceYearMonth2)
								{
									// Larger values sort first: 202001 against 201912 gives -1,
									// putting the newer item ahead.
									result = (sourceYearMonth1 < sourceYearMonth2) ? 1 : -1;
								}
								else
								{
									double d;
									double source1Number;
									// The whole source must parse as a number in the current
									// culture; "12.5a" never does.
									bool isSource1Number = double.TryParse(source1, out d);
									source1Number = d;
									double value2;
									double source2Number;
									bool isSource2Number = double.TryParse(source2, out value2);
									source2Number = value2;
									if (isSource1Number && isSource2Number)
									{
										result = this.CompareValue(source1Number, source2Number);
									}
									else
									{
										// A numeric source sorts after a non-numeric one.
										if (isSource1Number != isSource2Number)
										{
											if (isSource1Number)
											{
												result = 1;
											}
											else
											{
												result = -1;
											}
										}
										else
										{
											// Final tie-break, culture-aware and case-sensitive
											// because ignoreCase is false.
											result = StringComparer.Create(System.Globalization.CultureInfo.CurrentCulture, false).Compare(source1, source2);
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
	}
}
