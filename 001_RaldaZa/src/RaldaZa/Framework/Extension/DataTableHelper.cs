/*
 * Caches a DataTable's column names with their positions on first use, so ExistField and
 * GetColByFieldName answer from a dictionary, falling back to a position in
 * OpResultUtils.StandCols for names the table lacks.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.Framework.Extension {
    public class DataTableHelper {
        private Dictionary<string, int> _colInts;

        readonly System.Data.DataTable _reader;
        public DataTableHelper(System.Data.DataTable reader) {
            _reader = reader;
        }

        private int Name2Col(string name) {
            // The map is rebuilt only when empty, so columns added to the table after the first
            // lookup are not in it.
            if (_colInts == null || _colInts.Count == 0) {
                _colInts = new Dictionary<string, int>();
                for (int i = 0; i < _reader.Columns.Count; i++) {
                    _colInts.Add(_reader.Columns[i].ToString(), i);
                }
            }

            if (_colInts.ContainsKey(name))
                return _colInts[name];

            return OpResultUtils.StandCols.IndexOf(name);
        }

        public bool ExistField(string name) {
            var i = Name2Col(name);
            return i != -1;
        }

        public int GetColByFieldName(string name) {
            return Name2Col(name);
        }
    }
}
