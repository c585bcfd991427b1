
/*
 * CLLB table data access built on BaseSqliteDbDal and implementing ICLLB, with a null static self
 * slot.
 */
namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// 数据访问类:CLLB表
    /// </summary>
    public class CLLB : BaseSqliteDbDal, RaldaZa.QD2013.Data.Core.Material.Interface.ICLLB
    {
        private static CLLB _Instance = null;

    }
}
