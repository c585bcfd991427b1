using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon.Interface
{
	/// <summary>
	/// 报表打印和导出功能构建者接口
	/// </summary>
	public interface IReportBuilder
	{
		/// <summary>
		/// 批量报表打印和导出
		/// </summary>
		/// <param name="reports">报表名字列表，调用此方法前需要先检查</param>
		/// <param name="styleMode">样式名字</param>
		/// <param name="destPath">导出目标路径</param>
		/// <param name="outputopt">输出时的附加参数</param>
		void ReportIt(IEnumerable<string> reports, string styleMode, string destPath, Dictionary<string, string> outputopt = null);

		/// <summary>
		/// 批量报表打印和导出
		/// </summary>
		/// <param name="reports">报表名字列表，调用此方法前需要先检查</param>
		/// <param name="styleMode">样式名字</param>
		/// <param name="destPath">导出目标路径</param>
		/// <param name="outputopt">输出时的附加参数</param>
		void ReportIt(IEnumerable<string> reports, string styleMode, string destPath, int outKind, Dictionary<string, string> outputopt = null);

		/// <summary>
		/// 整本工程预览
		/// </summary>
		/// <param name="styleMode">样式名字</param>
		/// <param name="destPath">导出目标路径</param>
		void ReportIt(string styleMode, string destPath);

		/// <summary>
		/// 关闭
		/// </summary>
		void Close();
		/// <summary>
		/// 设置报表生成器类型（投标报价或招标清单）
		/// </summary>
		void SetReportBuilderType(ReportBuilderType type);
	}

	/// <summary>
	/// 报表生成器类型：投标报价、招标清单
	/// </summary>
	public enum ReportBuilderType
	{
		Tbbj,
		Zzqd,
	}
}
