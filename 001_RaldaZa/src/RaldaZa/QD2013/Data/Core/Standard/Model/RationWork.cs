/*
 * Pairs an int ID with a GZNR string, and is declared partial so other declarations can add
 * members.
 */
namespace RaldaZa.QD2013.Data.Core.Standard.Model
{
    public partial class RationWork
    {
        private int iD;
        private string gZNR;

        public int ID { get { return this.iD; } set { this.iD = value; } }

        public string GZNR { get { return this.gZNR; } set { this.gZNR = value; } }
    }
}
