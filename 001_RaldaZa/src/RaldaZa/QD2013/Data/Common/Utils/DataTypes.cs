/*
 * Clk is 1 and Dek is 2, so the default value 0 names neither.
 */
namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum DataTypes
    {
        Clk = 1,
        Dek = 2,
    }
}
