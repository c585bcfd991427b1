/*
 * Forwards either a single object or an array of object sequences, with the output stream,
 * straight to ObjPerformanceLab.Start. Neither overload adds checks or work of its own, so all
 * behaviour lives there.
 */
using RaldaZa.BinarySerializer.PerformanceStatistics;
using System.IO;
using System.Runtime.CompilerServices;

namespace RaldaZa.BinarySerializer
{
	public partial class BinarySerializer
	{
		/// <summary>
		/// 統計數據給頻率
		/// </summary>
		/// <param name="obj">你要傳入的是數據給集合</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void StatisticDataFrequency(object obj, Stream outputStream)
		{
			ObjPerformanceLab.Start(obj, outputStream);
		}

		/// <summary>
		/// 統計數據給頻率
		/// </summary>
		/// <param name="objs">你要傳入的是數據給集合</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void StatisticDataFrequency(System.Collections.Generic.IEnumerable<object>[] objs, Stream outputStream)
		{
			ObjPerformanceLab.Start(objs, outputStream);
		}
	}
}
