/*
 * Reads library information from a file; the provider hands out readers looked up by name.
 */
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    /// <summary>
    /// 从一个文件读出资料库信息
    /// </summary>
    public interface IDbInfoReader
    {
        DBInfo ReadDbInfo(string file);
    }

    /// <summary>
    /// 按名称提供资料库信息读取器
    /// </summary>
    public interface IDbInfoReaderProvider
    {
        IDbInfoReader GetDbInfoReader(string name);
    }
}
