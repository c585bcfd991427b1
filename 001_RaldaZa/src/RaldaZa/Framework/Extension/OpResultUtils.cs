using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// Checks the framework's readers make on the values and columns of query results.
    /// </summary>
    public static class OpResultUtils
    {
        /// <summary>
        /// Column names every result answers to by position when it lacks a column of that name;
        /// none unless the program adds some.
        /// </summary>
        public static readonly List<string> StandCols = new List<string>();

        /// <summary>
        /// Whether a field value is missing: null or DBNull.
        /// </summary>
        public static bool IsNullOrDBNULL(object value)
        {
            return value == null || value is DBNull;
        }

        /// <summary>
        /// The exception for a result that has no column of the given name.
        /// </summary>
        public static Exception ThrowIfDataNoCol(string fieldName)
        {
            return new ArgumentException("数据中没有列：" + fieldName, "fieldName");
        }
    }
}
