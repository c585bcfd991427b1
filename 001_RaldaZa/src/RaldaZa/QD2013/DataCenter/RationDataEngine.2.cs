/*
 * Keeps a static AnalyzeStringContext that all engines share and a per-instance SqLiteDbHelper for
 * database reads.
 */
using RaldaZa.Framework.Core.DB;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Resources.ComposeResource;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// 将定额的全部关系完整的检索数据都读入到内存保留
    /// 程序需要一个定额的数据的时候，首先会找到该引擎，假如
    /// 该引擎已经打开了这个定额，那么就不用读入数据库了，如果
    /// 该引擎没有之前打开相应数据，那么就会读入数据库
    /// 读入完成后，程序也就可以执行查询了，不用一次次方法调用
    /// 直接是配合执行速度快了不是一倍两倍了
    /// 
    /// 此类型将定额的内存信息进行管理，以后程序都可以从内存中进行读取数据
    /// </summary>
    public class RationDataEngine
    {
        /// <summary>
        /// Being static readonly, it can be assigned only by a static initializer or a static
        /// constructor, once per process.
        /// </summary>
        private static readonly AnalyzeStringContext _analyzeString;

        private SqLiteDbHelper _sqLiteDbHelper;
    }
}
