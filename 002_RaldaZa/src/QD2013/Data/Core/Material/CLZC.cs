
/*
 * CLZC table data access built on BaseSqliteDbDal and implementing ICLZC, with a null static self
 * slot.
 */
namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// 数据访问类:CLZC表
    /// </summary>
    public class CLZC : BaseSqliteDbDal, RaldaZa.QD2013.Data.Core.Material.Interface.ICLZC
    {
        private static CLZC _Instance = null;

    }
}
