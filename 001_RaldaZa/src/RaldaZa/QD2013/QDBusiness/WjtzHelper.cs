/*
 * A static holder of a document, two flags, an item list and a key set; WjtzXmList is a get-only
 * auto-property, separate from the wjtzXmList field.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
	public abstract class WjtzHelper
	{
		private static Document document;

		private static bool firstFlag;

		private static WjtzXmList wjtzXmList;

		private static bool secondFlag;

		/// <summary>
		/// As a HashSet, it holds each key once, compared case-sensitively by default.
		/// </summary>
		private static HashSet<string> keys;

		public static WjtzXmList WjtzXmList
		{
			get;
		}
	}
}
