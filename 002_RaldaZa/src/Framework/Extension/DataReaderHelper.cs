/*
 * Wraps a readonly IDataReader reference with a dictionary from string keys to int ordinals.
 */
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.Framework.Extension
{
    public class DataReaderHelper
    {
        private Dictionary<string, int> _ordinals;
        private readonly IDataReader _reader;
    }
}
