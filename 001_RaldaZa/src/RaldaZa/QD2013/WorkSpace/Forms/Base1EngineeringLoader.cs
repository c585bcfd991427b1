using System.Collections.Generic;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The engineering's own tables (such as BM_State, the price information's state), by name, kept while the program
    /// runs.
    /// </summary>
    public class Base1EngineeringLoader
    {
        private static readonly Base1EngineeringLoader _instance = new Base1EngineeringLoader();
        private readonly Dictionary<string, EngineeringTable> _tables = new Dictionary<string, EngineeringTable>();

        public static Base1EngineeringLoader Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The table of the name (a new, empty one the first time).
        /// </summary>
        public EngineeringTable GetTable(string name)
        {
            EngineeringTable table;
            if (!_tables.TryGetValue(name, out table))
                _tables[name] = table = new EngineeringTable();
            return table;
        }
    }

    /// <summary>
    /// One engineering table: its values by position (empty text where none is kept); Fill reads what Save kept.
    /// </summary>
    public class EngineeringTable
    {
        private List<string> _saved = new List<string>();

        public DataValues Data { get; private set; }

        public EngineeringTable()
        {
            Data = new DataValues();
        }

        public void Fill()
        {
            Data = new DataValues(_saved);
        }

        public void Save()
        {
            _saved = new List<string>(Data.Values);
        }

        /// <summary>
        /// The values by position; a position past the end reads as empty and a write there lengthens the list.
        /// </summary>
        public class DataValues
        {
            internal readonly List<string> Values;

            public DataValues(IEnumerable<string> values = null)
            {
                Values = values == null ? new List<string>() : new List<string>(values);
            }

            public string this[int index]
            {
                get { return index < Values.Count ? Values[index] : string.Empty; }
                set
                {
                    while (Values.Count <= index)
                        Values.Add(string.Empty);
                    Values[index] = value;
                }
            }
        }
    }
}
