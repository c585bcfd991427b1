/*
 * Application-wide constants: a version string, fixed names for rules, print settings, logs, fees
 * and templates, plus shared static fields. SoftWareIdentUtils reads CompatibleSoftWares to match
 * a software ident and version.
 */
using System;

namespace RaldaZa.QD2013.Model
{
	public static class Const
	{
		static Const()
		{
		}

		public const string GcVer = "16.3";

		public const string JsGzName = "默认计算规则";

		public const string PrintSetName = "打印选项";

		public const string SaveLogName = "文档保存日志";

		public const string SaveRyjInfoLogName = "软硬件信息保存日志";

		public const string GsFyName = "概算费用";

		public const string SavedZbMbFa = "指标归属模板";

		public const string AppName = "dalvarel";

		public const string Ljbs = "计价2017(福建)";

		/// <summary>
		/// A mutable static flag, shared by every caller in the process.
		/// </summary>
		public static bool IsTbMode;

		[Obsolete("不再使用.")]
		public const string ClipRegName = "BELVOVO2024->";

		public static string[] CompatibleClipRegNames;

		internal static SoftWareIdent[] CompatibleSoftWares;
	}
}
