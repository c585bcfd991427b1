/*
 * Wraps a reader that it owns, since Dispose disposes the reader, and turns long values that fit
 * into int on every indexed read.
 */
using System;
using System.Data;

namespace RaldaZa.QD2013.Data.Core
{
    /// <summary>
    /// 数据读取器的包装：用完即关闭读取器。SQLite 的整数列读出为 long，放得进 int 的按 int 给出，
    /// 以便实体的 int 字段直接取用。
    /// </summary>
    public class DataReaderWrap : IDisposable
    {
        private readonly IDataReader _reader;

        public DataReaderWrap(IDataReader reader)
        {
            _reader = reader;
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public object this[string name]
        {
            get { return Normalize(_reader[name]); }
        }

        public object this[int i]
        {
            get { return Normalize(_reader[i]); }
        }

        private static object Normalize(object value)
        {
            // Example: 5L comes back as int 5, while 3000000000L stays a long because it exceeds
            // int.MaxValue.
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            return value;
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
