/*
 * Keeps a registry of CfgReader instances keyed by name, which subclasses resolve in GetCfgReader;
 * AddReader and ClearReaders return the provider so calls can be chained.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon.Security.CfgCrypto
{
    public abstract class CfgReaderProvider : ICfgReaderProvider
    {
        private Dictionary<string,CfgReader> _readers = new Dictionary<string, CfgReader>();

        public abstract ICfgReader GetCfgReader(string name);

        protected CfgReader GetReader(string name)
        {
            CfgReader reader;
            // An unknown name gives null, and a null name throws from the dictionary.
            if (_readers.TryGetValue(name, out reader))
                return reader;

            return null;
        }

        public CfgReaderProvider AddReader(string name,CfgReader reader)
        {
            // Adding a name that already exists replaces its reader instead of throwing.
            if (_readers.ContainsKey(name))
                _readers[name] = reader;
            else
                _readers.Add(name, reader);

            return this;
        }

        public CfgReaderProvider ClearReaders()
        {
            _readers.Clear();
            return this;
        }
    }
}
