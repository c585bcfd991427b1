/*
 * Abstract base for readers that turn a file into a DBInfo; subclasses supply ReadDbInfo and can
 * be registered by name with a DbInfoReaderProvider.
 */
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{

    /// <summary>
    /// 模型分析器，基类
    /// </summary>
    public abstract class DbInfoReader : IDbInfoReader
    {
        public abstract DBInfo ReadDbInfo(string file);
    }
}
