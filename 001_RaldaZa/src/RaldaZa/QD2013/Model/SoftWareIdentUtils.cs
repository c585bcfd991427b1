/*
 * Helpers for lenient integer parsing and for deciding whether another software ident is
 * compatible. Version strings are split on dots into up to four integers and compared part by
 * part. The compatibility checks look the ident up in Const.CompatibleSoftWares, so that array
 * must be filled before they run.
 */
using System;
using System.Linq;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model
{
	internal static class SoftWareIdentUtils
	{
		/// <summary>
		/// Trims before parsing, and null or unparsable text gives defaultvalue. " 12 " gives 12,
		/// and "x" gives defaultvalue.
		/// </summary>
		internal static int TryToInt(this string value, int defaultvalue)
		{
			int result;
			bool flag = int.TryParse((value != null) ? value.Trim() : null, out result);
			int num;
			if (flag)
			{
				num = result;
			}
			else
			{
				num = defaultvalue;
			}
			return num;
		}

		internal static int TryToInt(this string value)
		{
			return value.TryToInt(0);
		}

		/// <summary>
		/// Compares the parts in order and returns at the first difference. Missing parts count as
		/// 0, so "16" equals "16.0". "16.3" against "16.10" compares 3 with 10 and returns a
		/// negative number.
		/// </summary>
		private static int CompareVerStr(this string ver1, string ver2)
		{
			SoftWareIdentUtils._Ver4 ver3 = SoftWareIdentUtils.ParseVer(ver1);
			SoftWareIdentUtils._Ver4 ver4 = SoftWareIdentUtils.ParseVer(ver2);
			bool flag = ver3.V1 != ver4.V1;
			int num;
			if (flag)
			{
				num = ver3.V1.CompareTo(ver4.V1);
			}
			else
			{
				bool flag2 = ver3.V2 != ver4.V2;
				if (flag2)
				{
					num = ver3.V2.CompareTo(ver4.V2);
				}
				else
				{
					bool flag3 = ver3.V3 != ver4.V3;
					if (flag3)
					{
						num = ver3.V3.CompareTo(ver4.V3);
					}
					else
					{
						bool flag4 = ver3.V4 != ver4.V4;
						if (flag4)
						{
							num = ver3.V4.CompareTo(ver4.V4);
						}
						else
						{
							num = 0;
						}
					}
				}
			}
			return num;
		}

		internal static bool IsCompatibleSoftWare(string ident)
		{
			return Const.CompatibleSoftWares.Any((SoftWareIdent x) => x.Ident == ident);
		}

		/// <summary>
		/// An unknown ident is never compatible. A listed ident with no GcVer accepts any version.
		/// Otherwise ver must be at least GcVer, so "16.3" passes against "16.2" but "16.1" fails.
		/// </summary>
		internal static bool IsCompatibleSoftWareGcVer(string ident, string ver)
		{
			SoftWareIdent softWareIdent = Const.CompatibleSoftWares.FirstOrDefault((SoftWareIdent x) => x.Ident == ident);
			bool flag = softWareIdent == null;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				bool flag2 = softWareIdent.GcVer.IsNullOrEmpty();
				if (flag2)
				{
					result = true;
				}
				else
				{
					result = (ver.CompareVerStr(softWareIdent.GcVer) >= 0);
				}
			}
			return result;
		}

		/// <summary>
		/// Split always yields at least one part. Four or more parts fill all four fields, so
		/// "1.2.3.4.5" gives 1, 2, 3, 4 and the fifth part is ignored. Unparsable parts become 0.
		/// </summary>
		private static SoftWareIdentUtils._Ver4 ParseVer(string s)
		{
			string[] array = s.Split(new char[]
			{
				'.'
			});
			SoftWareIdentUtils._Ver4 result;
			bool flag = array.Length == 1;
			if (flag)
			{
				result = new SoftWareIdentUtils._Ver4
				{
					V1 = array[0].TryToInt()
				};
			}
			else
			{
				bool flag2 = array.Length == 2;
				if (flag2)
				{
					result = new SoftWareIdentUtils._Ver4
					{
						V1 = array[0].TryToInt(),
						V2 = array[1].TryToInt()
					};
				}
				else
				{
					bool flag3 = array.Length == 3;
					if (flag3)
					{
						result = new SoftWareIdentUtils._Ver4
						{
							V1 = array[0].TryToInt(),
							V2 = array[1].TryToInt(),
							V3 = array[2].TryToInt()
						};
					}
					else
					{
						result = new SoftWareIdentUtils._Ver4
						{
							V1 = array.GetValue(0).ToString().TryToInt(),
							V2 = array.GetValue(1).ToString().TryToInt(),
							V3 = array.GetValue(2).ToString().TryToInt(),
							V4 = array.GetValue(3).ToString().TryToInt()
						};
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Fields not set by ParseVer stay 0, which is what makes shorter version strings compare
		/// as zero-padded.
		/// </summary>
		private class _Ver4
		{
			public _Ver4()
			{
			}

			internal int V1;

			internal int V2;

			internal int V3;

			internal int V4;
		}
	}
}
