/*
 * Collects one row's column values as ready-to-use SQL literals and turns them into an INSERT
 * statement, and separately parses CREATE TABLE text into its column names. The SetFieldValue
 * overloads write into _FieldValues, GenerateInsertSQL reads all of it, and ClearFields empties
 * it. Values stay until cleared, so when building several rows, clear between them, otherwise
 * earlier columns carry into the next statement.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Report.GenerateData
{
    /// <summary>
    /// SQL语句管理
    /// </summary>
    public class SqlSegmentBuilder : ISqlSegmentBuilder
    {
        public void ClearFields()
        {
            _FieldValues.Clear();
        }

        /// <summary>
        /// 将指定的字符串使用 SQL(NVarchar)的符合规定的方式括起来
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string Quote(string str)
        {
            // Doubles every single quote and wraps the result in single quotes, e.g. it's becomes
            // 'it''s'.
            return "'" + str.Replace("'", "''") + "'";
        }

        /// <summary>
        /// 设置字段的值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void SetFieldValue(string name, string value)
        {
            // The indexer overwrites, so setting the same name twice keeps only the last value.
            _FieldValues[name] = Quote(value);
        }

        public void SetFieldValue(string name, double value)
        {
            _FieldValues[name] = value.ToString();
        }

        public void SetFieldValue(string name, float value)
        {
            _FieldValues[name] = value.ToString();
        }

        public void SetFieldValue(string name, int value)
        {
            _FieldValues[name] = value.ToString();
        }

        public void SetFieldValue(string name, bool value)
        {
            _FieldValues[name] = value ? "1" : "0";
        }

        /// <summary>
        /// 生成一条 INSERT 语句
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public string GenerateInsertSQL(string tablename)
        {
            // With no fields there is no column list, so null is returned instead of a statement.
            if (_FieldValues.Count == 0)	//无字段
            {
                return null;
            }

            var sb = new System.Text.StringBuilder();

            int i;

            sb.Append("INSERT INTO ");
            sb.Append("`" + tablename + "`");
            sb.Append(" (");

            i = 0;
            // A Dictionary enumerates Keys and Values in matching order, which keeps each column
            // aligned with its value; e.g. MC set to "a'b" and SL to 2 give INSERT INTO `T` (`MC`,
            // `SL`) VALUES ('a''b', 2).
            foreach (string key in _FieldValues.Keys)
            {
                if (i > 0)
                {
                    sb.Append(", ");
                }

                sb.Append("`" + key + "`");

                ++i;
            }

            sb.Append(") VALUES (");
            i = 0;
            foreach (string value in _FieldValues.Values)
            {
                if (i > 0)
                {
                    sb.Append(", ");
                }

                sb.Append(value);

                ++i;
            }
            sb.Append(")");

            return sb.ToString();
        }

        /// <summary>
        /// 从建表语句（sqlite_master 中保存的 CREATE TABLE 文本）取出各列名：括号内按顶层逗号分段，
        /// 每段的第一个词（可带 "、`、[] 引号）即列名；表级约束（CONSTRAINT、PRIMARY KEY、UNIQUE、CHECK、
        /// FOREIGN KEY）不算列。列名不分大小写，与 SQLite 一致。
        /// </summary>
        public static HashSet<string> GetSqlSegment(string createTableSql)
        {
            var columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(createTableSql))
            {
                return columns;
            }
            // Taking the first '(' and the last ')' keeps nested parentheses, such as
            // DECIMAL(10,2), inside the body.
            int open = createTableSql.IndexOf('(');
            int close = createTableSql.LastIndexOf(')');
            if (open < 0 || close <= open)
            {
                return columns;
            }
            string body = createTableSql.Substring(open + 1, close - open - 1);
            var segments = new List<string>();
            int depth = 0, start = 0;
            // Depth tracking splits only on top-level commas; e.g. the body "a INT, [b c] TEXT,
            // PRIMARY KEY(a)" gives three segments and the result {a, b c}.
            for (int i = 0; i < body.Length; i++)
            {
                if (body[i] == '(') depth++;
                else if (body[i] == ')') depth--;
                else if (body[i] == ',' && depth == 0)
                {
                    segments.Add(body.Substring(start, i - start));
                    start = i + 1;
                }
            }
            // The text after the last comma, or the whole body when there is none, is the final
            // segment.
            segments.Add(body.Substring(start));
            foreach (string segment in segments)
            {
                string text = segment.Trim();
                if (text.Length == 0)
                {
                    continue;
                }
                string name;
                if (text[0] == '"' || text[0] == '`' || text[0] == '[')
                {
                    // Brackets close with ']', while " and ` close with themselves; with no
                    // closing mark the rest of the segment becomes the name.
                    char closer = text[0] == '[' ? ']' : text[0];
                    int end = text.IndexOf(closer, 1);
                    name = end > 0 ? text.Substring(1, end - 1) : text.Substring(1);
                }
                else
                {
                    int end = text.IndexOfAny(new[] { ' ', '\t', '\r', '\n' });
                    name = end < 0 ? text : text.Substring(0, end);
                    // Keywords are compared upper-cased, so "primary key" is skipped too; quoted
                    // names never reach this check, so a column quoted as "UNIQUE" is kept.
                    switch (name.ToUpperInvariant())
                    {
                        case "CONSTRAINT":
                        case "PRIMARY":
                        case "UNIQUE":
                        case "CHECK":
                        case "FOREIGN":
                            continue;
                    }
                }
                columns.Add(name);
            }
            return columns;
        }

        /// <summary>
        /// 字段名和值之间的映射
        /// </summary>
        readonly Dictionary<string, string> _FieldValues = new Dictionary<string, string>();
    }
}
