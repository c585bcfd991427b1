/*
 * Factory contract that makes an IReportBuilder from an untyped workspace object.
 */
namespace RaldaZa.QD2013.QDCommon.Interface
{
    /// <summary>
    /// 报表构建工厂
    /// </summary>
    public interface IReportFactory
    {
        IReportBuilder CreateReportBuilder(object workspace);
    }
}
