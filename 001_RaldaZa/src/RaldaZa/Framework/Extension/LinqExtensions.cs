/*
 * Writes the rows of a query as CSV text, with a title line from the first row and one data line
 * per row. The overloads differ only in passing a delimiter and a null-value text on to the
 * per-row methods.
 */
using System.Linq;
using System.Text;
using Microsoft.VisualBasic;

namespace RaldaZa.Framework.Extension
{
    public static class LinqExtensions
    {
        /// <summary>
        /// 转化为CSV格式的字符串
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns>csv字符串</returns>
        public static string ToCSVString(this IOrderedQueryable data)
        {
            StringBuilder str = new StringBuilder();
            object dataItem;
            // An empty query returns an empty string, with no title.
            var numRows = data.Cast<object>().Count();
            if (numRows > 0)
            {
                var isFirstRow = true;
                for (var i = 0; i <= numRows - 1; i++)
                {
                    // Each ElementAt enumerates the query again from its start, so the query must
                    // give the same rows in the same order on every pass.
                    dataItem = data.Cast<object>().ElementAt(i);
                    // Row 0 writes GetCSVTitle before its data; the last row goes to
                    // GetCSVDataELine, and the rows before it to GetCSVData.
                    if (isFirstRow)
                        str.Append(dataItem.GetCSVTitle());
                    // Interaction.IIf is an ordinary function, so both GetCSVDataELine and
                    // GetCSVData run for every row and only one result is appended.
                    str.Append(Interaction.IIf(i + 1 == numRows, dataItem.GetCSVDataELine(), dataItem.GetCSVData(false)));
                    isFirstRow = false;
                }
            }
            return str.ToString();
        }

        public static string ToCSVString(this IOrderedQueryable data, string delimiter)
        {
            StringBuilder str = new StringBuilder();
            object dataItem;
            var numRows = data.Cast<object>().Count();
            if (numRows > 0)
            {
                var isFirstRow = true;
                for (var i = 0; i <= numRows - 1; i++)
                {
                    dataItem = data.Cast<object>().ElementAt(i);
                    if (isFirstRow)
                        str.Append(dataItem.GetCSVTitle(delimiter));
                    str.Append(Interaction.IIf((i + 1 == numRows), dataItem.GetCSVDataELine(delimiter), dataItem.GetCSVData(delimiter, false)));
                    isFirstRow = false;
                }
            }
            return str.ToString();
        }

        public static string ToCSVString(this IOrderedQueryable data, string delimiter, string nullvalue)
        {
            StringBuilder str = new StringBuilder();
            var numRows = data.Cast<object>().Count();
            if (numRows > 0)
            {
                var isFirstRow = true;
                for (var i = 0; i <= numRows - 1; i++)
                {
                    var dataItem = data.Cast<object>().ElementAt(i);
                    if (isFirstRow)
                        str.Append(dataItem.GetCSVTitle(delimiter, nullvalue));
                    // This overload passes nullvalue where the others pass false as the last
                    // argument of GetCSVData.
                    str.Append(Interaction.IIf(i + 1 == numRows, dataItem.GetCSVDataELine(delimiter, nullvalue), dataItem.GetCSVData(delimiter, nullvalue)));
                    isFirstRow = false;
                }
            }
            return str.ToString();
        }
    }

}
