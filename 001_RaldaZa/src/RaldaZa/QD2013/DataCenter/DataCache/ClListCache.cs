using RaldaZa.Framework.Core.DB;
using RaldaZa.QD2013.Data.Core.Standard;
using RaldaZa.Framework.Core.Helper;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    /// <summary>
    /// 人材机的缓存类
    /// 他的基本功能是，把需要的记录项读取进内存
    /// 然后，下次再进入该记录时就不需要从数据库中读取了
    /// 为确保数据及时，该类不停地监听数据库的真实对应记录，发现变化更新
    /// </summary>
    public class ClListCache : DataReaderCache<JjMaterialData>
    {
    }
}
