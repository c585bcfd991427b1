/*
 * Carries one order code as a ration detail condition.
 */
namespace RaldaZa.QD2013.Entity
{
    /// <summary>
    /// 项目管理平台的定额明细条件：排序编码
    /// </summary>
    public class PmRationDeatil
    {
        public string OrderCode { get; set; }
    }
}
