using RaldaZa.QD2013.Data.Core.Material.Interface;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// 数据访问类:CLLB
    /// </summary>
    public partial class CLLB : BaseSqliteDbDal, ICLLB
    {
    }
}
