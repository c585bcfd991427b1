using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A 市场价 (market price list) file recorded in the document's material
    /// table; Name and Ident identify it, and the one marked IsDefault is the table's default.
    /// </summary>
    [Serializable]
    public class JxtbFileItem : Element
    {
        private bool _isDefault;

        public bool IsDefault
        {
            get { return this._isDefault; }
            set { this._isDefault = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public int Year { get; set; }

        // A machine-shift price row (JxtbFile.Data): whether it is estimated, bill code and name,
        // unit, the unit-project kind it belongs to, price.
        public bool 是否暂估 { get; set; }
        public string Qdbh { get; set; }
        public string Qdxm { get; set; }
        public string Unit { get; set; }
        public string Ssdwgclb { get; set; }
        public double Price { get; set; }

        // A machine-shift file of the catalogue: its file name in the local store, its release
        // date, kind of project and the ration library it belongs to.
        public string FileName { get; set; }
        public DateTime JyqdTime { get; set; }
        public string ProjectType { get; set; }
        public string DeProject { get; set; }
        /// <summary>机械台班文件的序号 (its year first, as 2024xx)</summary>
        public long JXTBIndex { get; set; }
    }
}
