/*
 * Holds two string constants used as names of consumption expression values.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 消耗量表达式值的名称（HLItem.GetExp）
    /// </summary>
    public static class ExpIdTable
    {
        public const string g_b_Flag425_ZY = "专业";
        public const string g_b_Flag425_CJ = "厂家";
    }
}
