using RaldaZa.Framework.Core.Caches;
using RaldaZa.Framework.Core.Helper;
using RaldaZa.QD2013.Excel.math;
using RaldaZa.QD2013.Runtime;
using System.Numerics;

namespace App.Tags
{
	/// <summary>
	/// Static helper; System.Numerics is imported for big-integer math.
	/// </summary>
	internal static class TagHelper
	{ 
	}
}
