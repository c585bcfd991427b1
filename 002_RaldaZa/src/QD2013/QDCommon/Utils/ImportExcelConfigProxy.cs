/*
 * Proxy over an Excel import configuration kept as an untyped read-only object, with a static
 * instance.
 */
namespace RaldaZa.QD2013.QDCommon.Utils
{
    /// <summary>
    /// 导入Excel配置访问代理
    /// </summary>
    public partial class ImportExcelConfigProxy : IImportExcelConfigProxy
    {
        private readonly object _config;
        internal static ImportExcelConfigProxy _instance;
    }
}
