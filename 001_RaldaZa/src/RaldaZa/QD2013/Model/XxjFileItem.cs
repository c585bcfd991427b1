using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A 信息价 (published price list) file recorded in the document's material
    /// table; Name and Ident identify it, and the one marked IsDefault is the table's default.
    /// </summary>
    [Serializable]
    public partial class XxjFileItem : Element
    {
        private bool _isDefault;

        public bool IsDefault
        {
            get { return this._isDefault; }
            set { this._isDefault = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string CreateTime { get; set; }
        public string PubDate { get; set; }
        public string Jd { get; set; }

        // A price row handed in with the export (XxjFile.Data): bill code and name, company, mark
        // ("2" for an estimated row), unit, amount and quantity, the ration's amount and quantity,
        // the price text.
        public string Qdbh { get; set; }
        public string Qdxm { get; set; }
        public string Qymc { get; set; }
        public string Bz { get; set; }
        public string Unit { get; set; }
        public double JE { get; set; }
        public double SL { get; set; }
        public double De_JE { get; set; }
        public double De_SL { get; set; }
        public string Jg { get; set; }

        private string _guid = global::System.Guid.NewGuid().ToString();

        /// <summary>
        /// The row's own identity, new with each row.
        /// </summary>
        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        // An information-price file of the catalogue: its file name in the local store, its region
        // and county, year, kind of project and the ration library it belongs to.
        public string FileName { get; set; }
        public string Area { get; set; }
        public string County { get; set; }
        public string Year { get; set; }
        public string ProjectType { get; set; }
        public string DeProject { get; set; }
        /// <summary>信息价文件的序号</summary>
        public long XxjIndex { get; set; }
        /// <summary>信息价文件带的造价节点XML</summary>
        public string ZJXMLStr { get; set; }
    }
}
