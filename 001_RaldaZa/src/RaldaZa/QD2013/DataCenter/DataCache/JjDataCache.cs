using RaldaZa.QD2013.Data.Core.Standard;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    /// <summary>
    /// JJCache的摘要说明
    /// </summary>
    public class JjDataCache : IJjDataCache
    {
    }
}
