/*
 * Members take the implicit values 0 to 3 in declaration order.
 */
namespace RaldaZa.QD2013
{
    /// <summary>
    /// 程序所按的标准版本
    /// </summary>
    public enum BbType
    {
        通用标准,
        杭州标准,
        北京标准,
        郑州标准,
    }
}
