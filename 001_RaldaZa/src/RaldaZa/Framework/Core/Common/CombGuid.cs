/*
 * Value type that keeps GUID bytes in _value and supports SQL-style nullability through INullable,
 * ordering, equality and XML serialization; the Null and Empty instances and the ordering tables
 * are static.
 */
namespace RaldaZa.Framework.Core.Common
{
    using System;
    using System.Data.SqlTypes;
    using System.Xml.Serialization;

    public partial struct CombGuid : INullable, IComparable, IComparable<CombGuid>, IEquatable<CombGuid>, IXmlSerializable
    {
        private static readonly string _nullString;
        private static readonly int _sizeOfGuid;
        private static readonly int[] _order1;
        private static readonly int[] _order2;
        private static readonly int[] _order3;
        /// <summary>
        /// This is an array reference, so copies of the struct point at the same byte array.
        /// </summary>
        private byte[] _value;
        public static readonly CombGuid Null;
        public static readonly CombGuid Empty;
        private static readonly int _maxValue;
        private static readonly DateTime _baseDate;
        /// <summary>
        /// Static, so the last-used day count and tenth-millisecond value are shared by every
        /// CombGuid in the process.
        /// </summary>
        private static int _lastDays;
        private static int _lastTenthMilliseconds;

        private struct CombGuidSegments
        {
            private string _name;
            private int _offset;
            private int _length;
            private CombGuidSequentialSegmentType _segmentType;
        }
    }
}
