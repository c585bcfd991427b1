/*
 * Holds one RationContent row as a serializable record with pass-through properties. It overrides
 * BaseModel.Id to read and write ID, so both names share one stored key. Code that works on any
 * BaseModel therefore sees the real key here.
 */
namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    using System;

    [Serializable]
    public class RationContent : BaseModel
    {
        private int iD;
        private Nullable<int> ratID;
        private string matBH;
        private Nullable<int> idx;
        private string zC;
        private Nullable<decimal> hL;
        private string clMc;
        private string clGg;
        private string clDw;
        private Nullable<decimal> clDj;
        private string clLb;
        private string cLINFOBH;

        public int ID { get { return this.iD; } set { this.iD = value; } }
        /// <summary>
        /// Id is XmlIgnore, so the key is written to XML only once, as ID, and setting either
        /// property changes both.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int Id { get { return ID; } set { ID = value; } }

        public Nullable<int> RatID { get { return this.ratID; } set { this.ratID = value; } }

        public string MatBH { get { return this.matBH; } set { this.matBH = value; } }

        public Nullable<int> Idx { get { return this.idx; } set { this.idx = value; } }

        public string ZC { get { return this.zC; } set { this.zC = value; } }

        /// <summary>
        /// HL and ClDj are nullable decimals, where null means no value and is distinct from 0.
        /// </summary>
        public Nullable<decimal> HL { get { return this.hL; } set { this.hL = value; } }

        public string ClMc { get { return this.clMc; } set { this.clMc = value; } }

        public string ClGg { get { return this.clGg; } set { this.clGg = value; } }

        public string ClDw { get { return this.clDw; } set { this.clDw = value; } }

        public Nullable<decimal> ClDj { get { return this.clDj; } set { this.clDj = value; } }

        public string ClLb { get { return this.clLb; } set { this.clLb = value; } }

        public string CLINFOBH { get { return this.cLINFOBH; } set { this.cLINFOBH = value; } }
    }
}
