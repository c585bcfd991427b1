/*
 * Holds four serializable data records, each made of private fields exposed through plain get/set
 * properties with no checks or logic. Ration carries the main record's codes, names, cost figures
 * and text; RationCatalog, RationContent and RationWork carry catalog, content-line and work-text
 * records. Nothing here links the classes or computes one value from another, so any relation
 * between their IDs, or between totals and their parts, must be kept by the code that fills them.
 * All state lives in the instances; no members are static.
 */
using System;
using System.Reflection;

namespace RaldaZa.QD2013.Data.Entity
{
    /// <summary>
    /// Under [Serializable], binary serialization writes the private fields by name, so renaming a
    /// field changes the serialized form even when the property name stays the same.
    /// </summary>
    [Serializable]
    public class Ration
    {
        /// <summary>
        /// ID is a non-nullable int, so an unset record reads as 0, while the other numeric fields
        /// stay null until assigned.
        /// </summary>
        private int id;
        private int? idx;
        private string bh;
        private string mc;
        private string dw;
        private decimal? rgf;
        private decimal? clf;
        private decimal? jxf;
        private decimal? dj;
        private decimal? zhj;
        private string pym;
        private int? ptid;
        private int? rcid;
        private int? workid;
        private string descr;
        private string bhBm;
        private int? dwxsValue;
        private decimal? glfValue;
        private decimal? grhlValue;
        private string jbdwValue;
        private decimal? lrValue;
        private string dely;
        private string bz;
        private string lb;
        private string gznr;
        public int ID { get { return id; } set { id = value; } }
        public int? Idx { get { return idx; } set { idx = value; } }
        public string BH { get { return bh; } set { bh = value; } }
        public string MC { get { return mc; } set { mc = value; } }
        public string DW { get { return dw; } set { dw = value; } }
        public decimal? RGF { get { return rgf; } set { rgf = value; } }
        public decimal? CLF { get { return clf; } set { clf = value; } }
        public decimal? JXF { get { return jxf; } set { jxf = value; } }
        /// <summary>
        /// DJ and ZHJ are stored as given; setting RGF, CLF or JXF does not update them, and none
        /// of these are summed here.
        /// </summary>
        public decimal? DJ { get { return dj; } set { dj = value; } }
        public decimal? ZHJ { get { return zhj; } set { zhj = value; } }
        public string PYM { get { return pym; } set { pym = value; } }
        public int? PTID { get { return ptid; } set { ptid = value; } }
        public int? RCID { get { return rcid; } set { rcid = value; } }
        public int? Workid { get { return workid; } set { workid = value; } }
        public string Descr { get { return descr; } set { descr = value; } }
        public string BhBm { get { return bhBm; } set { bhBm = value; } }
        /// <summary>
        /// These five properties have lowercase names while their fields end in Value, so
        /// serialized data uses the field names (for example glfValue), not the property names.
        /// </summary>
        public int? dwxs { get { return dwxsValue; } set { dwxsValue = value; } }
        public decimal? glf { get { return glfValue; } set { glfValue = value; } }
        public decimal? grhl { get { return grhlValue; } set { grhlValue = value; } }
        public string jbdw { get { return jbdwValue; } set { jbdwValue = value; } }
        public decimal? lr { get { return lrValue; } set { lrValue = value; } }
        public string DELY { get { return dely; } set { dely = value; } }
        public string BZ { get { return bz; } set { bz = value; } }
        public string LB { get { return lb; } set { lb = value; } }
        public string GZNR { get { return gznr; } set { gznr = value; } }
        /// <summary>
        /// Leaves every field at its default: ID is 0, and the nullable numbers and strings are
        /// null.
        /// </summary>
        public Ration() { }
    }
    [Serializable]
    public class RationCatalog
    {
        private int id;
        private int? idx;
        private string nameValue;
        private string parentID;
        private string descr;
        private string condition;
        public int ID { get { return id; } set { id = value; } }
        public int? Idx { get { return idx; } set { idx = value; } }
        public string name { get { return nameValue; } set { nameValue = value; } }
        /// <summary>
        /// ParentID is a string while ID is an int, so matching a child to its parent needs a
        /// conversion between the two.
        /// </summary>
        public string ParentID { get { return parentID; } set { parentID = value; } }
        public string Descr { get { return descr; } set { descr = value; } }
        public string Condition { get { return condition; } set { condition = value; } }
        public RationCatalog() { }
    }
    [Serializable]
    public class RationContent
    {
        private int id;
        /// <summary>
        /// RatID has the same int type as Ration.ID but is nullable; nothing here checks that a
        /// matching Ration exists.
        /// </summary>
        private int? ratID;
        private string matBH;
        private string clMc;
        private string clDw;
        private string clGg;
        private decimal? clDj;
        private string clLb;
        private int? idx;
        private string zc;
        private decimal? hl;
        /// <summary>
        /// ClHj is stored independently of ClDj and HL and is not recalculated when either changes.
        /// </summary>
        private decimal? clHj;
        public int ID { get { return id; } set { id = value; } }
        public int? RatID { get { return ratID; } set { ratID = value; } }
        public string MatBH { get { return matBH; } set { matBH = value; } }
        public string ClMc { get { return clMc; } set { clMc = value; } }
        public string ClDw { get { return clDw; } set { clDw = value; } }
        public string ClGg { get { return clGg; } set { clGg = value; } }
        public decimal? ClDj { get { return clDj; } set { clDj = value; } }
        public string ClLb { get { return clLb; } set { clLb = value; } }
        public int? Idx { get { return idx; } set { idx = value; } }
        public string ZC { get { return zc; } set { zc = value; } }
        public decimal? HL { get { return hl; } set { hl = value; } }
        public decimal? ClHj { get { return clHj; } set { clHj = value; } }
        public RationContent() { }
    }
    [Serializable]
    public class RationWork
    {
        private int id;
        private string gznr;
        public int ID { get { return id; } set { id = value; } }
        /// <summary>
        /// Ration also has a GZNR property; the two are separate copies, and nothing here keeps
        /// them equal.
        /// </summary>
        public string GZNR { get { return gznr; } set { gznr = value; } }
        public RationWork() { }
    }
}
