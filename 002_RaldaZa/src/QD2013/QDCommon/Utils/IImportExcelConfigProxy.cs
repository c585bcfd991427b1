
/*
 * Declares one generic lookup that returns a named option's value typed as the caller's T.
 */
namespace RaldaZa.QD2013.QDCommon.Utils
{
    /// <summary>
    /// 导入Excel配置访问接口
    /// </summary>
    public interface IImportExcelConfigProxy
    {
        T GetOptionValueByName<T>(string name);
    }
}
