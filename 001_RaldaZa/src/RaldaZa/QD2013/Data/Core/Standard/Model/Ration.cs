/*
 * Holds one Ration row as a plain serializable record. Every field is exposed through a property
 * that reads and writes it directly, with no checks or derived values. Nullable members are null
 * when no value is set, while ID defaults to 0. Ration derives from BaseModel but does not
 * override its Id, so Id reads 0 and ignores writes, and ID is the only stored key here.
 */
namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    using System;

    [Serializable]
    public class Ration : BaseModel
    {
        /// <summary>
        /// Backs ID and is not tied to the inherited Id, which stays 0.
        /// </summary>
        private int iD;
        private Nullable<int> idx;
        private string bH;
        private string mC;
        private string dW;
        /// <summary>
        /// These decimal amounts are nullable, so null rather than zero marks a missing value, and
        /// any sum over them has to handle null.
        /// </summary>
        private Nullable<decimal> rGF;
        private Nullable<decimal> cLF;
        private Nullable<decimal> jXF;
        private Nullable<decimal> dJ;
        private Nullable<decimal> zHJ;
        private string pYM;
        private Nullable<int> pTID;
        private Nullable<int> rCID;
        private Nullable<int> workid;
        private string descr;
        private string bhBm;
        private Nullable<int> dWXS;
        private Nullable<decimal> gLF;
        private Nullable<decimal> gRHL;
        private string jBDW;
        private Nullable<decimal> lR;
        private string dELY;
        private string bZ;

        /// <summary>
        /// This is a plain int, so a new Ration has ID 0 until it is set.
        /// </summary>
        public int ID { get { return this.iD; } set { this.iD = value; } }

        public Nullable<int> Idx { get { return this.idx; } set { this.idx = value; } }

        public string BH { get { return this.bH; } set { this.bH = value; } }

        public string MC { get { return this.mC; } set { this.mC = value; } }

        public string DW { get { return this.dW; } set { this.dW = value; } }

        public Nullable<decimal> RGF { get { return this.rGF; } set { this.rGF = value; } }

        public Nullable<decimal> CLF { get { return this.cLF; } set { this.cLF = value; } }

        public Nullable<decimal> JXF { get { return this.jXF; } set { this.jXF = value; } }

        public Nullable<decimal> DJ { get { return this.dJ; } set { this.dJ = value; } }

        public Nullable<decimal> ZHJ { get { return this.zHJ; } set { this.zHJ = value; } }

        public string PYM { get { return this.pYM; } set { this.pYM = value; } }

        public Nullable<int> PTID { get { return this.pTID; } set { this.pTID = value; } }

        public Nullable<int> RCID { get { return this.rCID; } set { this.rCID = value; } }

        public Nullable<int> Workid { get { return this.workid; } set { this.workid = value; } }

        public string Descr { get { return this.descr; } set { this.descr = value; } }

        public string BhBm { get { return this.bhBm; } set { this.bhBm = value; } }

        /// <summary>
        /// Under XML serialization, property names such as dwxs become element names, so renaming
        /// one changes the XML shape.
        /// </summary>
        public Nullable<int> dwxs { get { return this.dWXS; } set { this.dWXS = value; } }

        public Nullable<decimal> glf { get { return this.gLF; } set { this.gLF = value; } }

        public Nullable<decimal> grhl { get { return this.gRHL; } set { this.gRHL = value; } }

        public string jbdw { get { return this.jBDW; } set { this.jBDW = value; } }

        public Nullable<decimal> lr { get { return this.lR; } set { this.lR = value; } }

        public string DELY { get { return this.dELY; } set { this.dELY = value; } }

        public string BZ { get { return this.bZ; } set { this.bZ = value; } }
    }
}
