/*
 * Plain data holder with two flags and two strings, all settable, with no logic.
 */
using System;

namespace QB.Core.Evaluations
{
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class FeeSplitClass
	{
        public System.Boolean isFirst { get; set; }

        public System.String splitStr { get; set; }

        public System.String locateUrl { get; set; }

        public System.Boolean isMore { get; set; }
	}
}
