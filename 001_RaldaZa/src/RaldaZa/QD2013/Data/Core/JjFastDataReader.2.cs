using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core
{
    /// <summary>
    /// 积算数据库快速通用连接，只做报表数据使用，不做数据库操作
    /// </summary>
    public class JjFastDataReader
    {
    }
}
