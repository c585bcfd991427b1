using System;
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// Makes a report's usual parts.
    /// </summary>
    internal static class ReportTextPartHelper
    {
        /// <summary>
        /// The head: the title, the bid head line (when there is one), the project's name, the
        /// date, and the money unit when asked for.
        /// </summary>
        public static ReportTextPart CreateDefaultHead(string title, string biaoKai, string gongChengName, DateTime exportDate, bool includeMoneyString)
        {
            var part = new ReportTextPart();
            part.Lines.Add(title);
            if (!string.IsNullOrEmpty(biaoKai))
                part.Lines.Add(biaoKai);
            part.Lines.Add("工程名称：" + gongChengName);
            part.Lines.Add("编制日期：" + exportDate.ToString("yyyy-MM-dd"));
            if (includeMoneyString)
                part.Lines.Add("金额单位：元");
            return part;
        }

        /// <summary>
        /// A part holding the tables, laid out by the options.
        /// </summary>
        public static ReportTextPart CreateTablePart(IDictionary<string, DataTable> tables, TableOptions options)
        {
            return new ReportTextPart { Tables = tables, TableOptions = options };
        }
    }
}
