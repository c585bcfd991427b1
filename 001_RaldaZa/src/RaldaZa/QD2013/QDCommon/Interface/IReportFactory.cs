namespace RaldaZa.QD2013.QDCommon.Interface
{
	/// <summary>
	/// 打印和导出工厂类接口
	/// </summary>
	public interface IReportFactory
	{
		/// <summary>
		/// 创建报表构建者类
		/// </summary>
		/// <param name="workspace">工作空间，类型：IWorkspace</param>
		/// <returns>报表构建者类，类型：IReportBuilder</returns>
		IReportBuilder CreateReportBuilder(object workspace);
	}
}
