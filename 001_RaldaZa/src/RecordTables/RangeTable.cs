/*
 * Keeps a read-only Source object and a list of RangeEntry records, each with a payload, start and
 * end offsets, a length and a depth.
 */
using System.Collections.Generic;

namespace RecordTables
{
    internal class RangeTable
    {
        public readonly object Source;

        private readonly List<RangeEntry> entries;

        private class RangeEntry
        {
            public object Payload;

            public int StartOffset;

            public int EndOffset;

            public int Length;

            public int Depth;
        }
    }
}
