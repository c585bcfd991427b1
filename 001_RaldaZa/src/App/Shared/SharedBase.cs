/*
 * An abstract base class with an internal static readonly Empty object.
 */
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.Model.工具类;

namespace App.Shared
{
	internal abstract class SharedBase
	{ 
		internal static readonly object Empty;
	}
}
