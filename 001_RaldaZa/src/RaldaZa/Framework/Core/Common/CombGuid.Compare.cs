namespace RaldaZa.Framework.Core.Common
{
    using System;
    using System.Xml;
    using System.Xml.Schema;

    /// <summary>
    /// Null, comparison and XML form of a <see cref="CombGuid"/>. Comb guids carry their time in
    /// the last bytes, so they compare as SQL Server compares uniqueidentifier: bytes 10-15 first,
    /// then 8-9, 6-7, 4-5 and 0-3.
    /// </summary>
    public partial struct CombGuid
    {
        private static readonly int[] _sqlByteOrder = { 10, 11, 12, 13, 14, 15, 8, 9, 6, 7, 4, 5, 0, 1, 2, 3 };

        /// <summary>
        /// Whether the value is the null comb guid.
        /// </summary>
        public bool IsNull
        {
            get { return _value == null; }
        }

        /// <summary>
        /// The null value sorts before every other value.
        /// </summary>
        public int CompareTo(CombGuid value)
        {
            if (IsNull)
            {
                return value.IsNull ? 0 : -1;
            }
            if (value.IsNull)
            {
                return 1;
            }
            foreach (int i in _sqlByteOrder)
            {
                int c = _value[i].CompareTo(value._value[i]);
                if (c != 0)
                {
                    return c;
                }
            }
            return 0;
        }

        public int CompareTo(object value)
        {
            if (value is CombGuid)
            {
                return CompareTo((CombGuid)value);
            }
            throw new ArgumentException("value is not a CombGuid.");
        }

        public bool Equals(CombGuid other)
        {
            return CompareTo(other) == 0;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the guid text of the element; an empty element is the null value.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            string text = reader.ReadElementContentAsString();
            _value = string.IsNullOrEmpty(text) ? null : new Guid(text).ToByteArray();
        }

        public void WriteXml(XmlWriter writer)
        {
            if (!IsNull)
            {
                writer.WriteString(new Guid(_value).ToString());
            }
        }
    }
}
