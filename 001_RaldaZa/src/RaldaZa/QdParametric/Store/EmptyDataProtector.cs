/*
 * Unprotect ignores both arguments and returns an empty string for any input.
 */
namespace RaldaZa.QdParametric.Store
{
    /// <summary>
    /// 不保护敏感数据
    /// </summary>
    class EmptyDataProtector : IDataProtector
    {
        public string Unprotect(byte[] bytes, int num = 32)
        {
            return "";
        }
    }
}
