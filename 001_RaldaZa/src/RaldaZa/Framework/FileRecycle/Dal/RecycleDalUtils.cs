/*
 * Removes four fixed fragments, such as "TOP 1 " and " AND 1=1", from WHERE text before RecycleDal
 * appends it to its queries.
 */
namespace RaldaZa.Framework.FileRecycle.Dal
{
  internal static class RecycleDalUtils
  {
    internal static string ReplaceSQLChar(this string str)
    {
      return str
        .Replace("TOP 100 PERCENT ", "")
        .Replace("TOP 1 ", "")
        .Replace(" AND 1=1", "")
        .Replace(" AND 1=2", "");
    }
  }
}
