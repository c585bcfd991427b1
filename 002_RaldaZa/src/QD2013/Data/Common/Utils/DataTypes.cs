/*
 * Database kinds numbered from 1, so default(DataTypes), which is 0, names neither.
 */
namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DataTypes
    {
        Clk = 1,
        Dek = 2
    }
}
