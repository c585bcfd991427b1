/*
 * Keeps a per-instance table of readers by name, which subclasses consult through GetReader when
 * implementing GetDbInfoReader. AddReader and ClearReaders return the provider itself so
 * registrations can be chained.
 */
using System.Collections.Generic;

namespace  RaldaZa.QD2013.Data.Resources.ComposeResource
{
    /// <summary>
    /// 分析器提供器
    /// </summary>
    public abstract class DbInfoReaderProvider : IDbInfoReaderProvider
    {
        /// <summary>
        /// Keys use the default string comparer, so names match only with the same case.
        /// </summary>
        Dictionary<string, DbInfoReader> _readers = new Dictionary<string, DbInfoReader>();

        /// <summary>
        /// 获取分析器
        /// </summary>
        public abstract IDbInfoReader GetDbInfoReader(string name);

        protected DbInfoReader GetReader(string name)
        {
            DbInfoReader reader;
            // An unknown name gives null instead of throwing; a null name makes TryGetValue throw
            // ArgumentNullException.
            if (!_readers.TryGetValue(name, out reader)) return null;
            return reader;
        }

        /// <summary>
        /// 添加分析器
        /// </summary>
        public DbInfoReaderProvider AddReader(string name, DbInfoReader reader)
        {
            // Indexer assignment replaces an existing reader of the same name, where Add would
            // throw.
            _readers[name] = reader;
            return this;
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <returns></returns>
        public DbInfoReaderProvider ClearReaders()
        {
            _readers.Clear();
            return this;
        }
    }
}
