/*
 * Serializable model of one listing row: twelve fields matching the listing table's columns, with
 * ID as a plain int and Idx, CatalogID and ZYID nullable. The DataRow constructor fills those
 * fields from whichever matching columns the row's table has. The XmlIgnore properties further
 * down either rename the stored fields or hold values that exist only in memory.
 */
using System;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    [Serializable]
    public class Listing : RaldaZa.QD2013.QdViewShare.用户补充数据导航.QueryQdCatalog
    {
        /// <summary>
        /// An explicit parameterless constructor is needed because declaring the DataRow
        /// constructor removes the default one, and XmlSerializer requires it.
        /// </summary>
        public Listing()
        { }

        #region Model
        private int _id;
        private int? _idx;
        private string _bh;
        private string _mc;
        private string _dw;
        private string _jsgz;
        private string _pym;
        private int? _catalogid;
        private int? _zyid;
        private string _dq;
        private string _notes;
        private string _bz;

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public int? Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }
        public string BH
        {
            get { return _bh; }
            set { _bh = value; }
        }
        public string MC
        {
            get { return _mc; }
            set { _mc = value; }
        }
        public string DW
        {
            get { return _dw; }
            set { _dw = value; }
        }
        public string JSGZ
        {
            get { return _jsgz; }
            set { _jsgz = value; }
        }
        public string PYM
        {
            get { return _pym; }
            set { _pym = value; }
        }
        public int? CatalogID
        {
            get { return _catalogid; }
            set { _catalogid = value; }
        }
        public int? ZYID
        {
            get { return _zyid; }
            set { _zyid = value; }
        }
        public string DQ
        {
            get { return _dq; }
            set { _dq = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }
        public string BZ
        {
            get { return _bz; }
            set { _bz = value; }
        }


        /// <summary>
        /// Excluded from XML and not one of the table columns, so it lives only in memory.
        /// </summary>
        [XmlIgnore]
        public string QdTz
        {
            get;
            set;
        }

        #endregion Model


        /// <summary>
        /// 清单表（ID、idx、BH、MC、DW、JSGZ、PYM、CatalogID、ZYID、Dq、Notes、BZ）的一行；表中没有的列不取
        /// </summary>
        public Listing(System.Data.DataRow row)
        {
            // Columns are checked by name, so the constructor accepts rows from queries that
            // select fewer columns.
            System.Data.DataColumnCollection columns = row.Table.Columns;
            // Returns null both for a missing column and for DBNull, so the two cases are treated
            // alike below.
            Func<string, object> value = name => columns.Contains(name) && row[name] != DBNull.Value ? row[name] : null;
            // ID falls back to 0; Convert.ToInt32 accepts numeric or numeric-text values and
            // throws OverflowException beyond int range.
            _id = value("ID") == null ? 0 : Convert.ToInt32(value("ID"));
            // Nullable ints stay null on a missing or DBNull column, e.g. a DBNull idx gives null
            // and a stored 3 gives 3.
            _idx = value("idx") == null ? (int?)null : Convert.ToInt32(value("idx"));
            // The ?. keeps missing text columns null, unlike the data layer's GetModel, which
            // turns them into empty strings.
            _bh = value("BH")?.ToString();
            _mc = value("MC")?.ToString();
            _dw = value("DW")?.ToString();
            _jsgz = value("JSGZ")?.ToString();
            _pym = value("PYM")?.ToString();
            _catalogid = value("CatalogID") == null ? (int?)null : Convert.ToInt32(value("CatalogID"));
            _zyid = value("ZYID") == null ? (int?)null : Convert.ToInt32(value("ZYID"));
            _dq = value("Dq")?.ToString();
            _notes = value("Notes")?.ToString();
            _bz = value("BZ")?.ToString();
        }
            // 用户补充清单窗体所读的名字：编号、名称、单位、所属目录、排序各为上面的列；其余只在内存里，不存入清单表
        [XmlIgnore] public int Id { get { return ID; } set { ID = value; } }
        [XmlIgnore] public string Name { get { return MC; } set { MC = value; } }
        [XmlIgnore] public string Dw { get { return DW; } set { DW = value; } }
        /// <summary>
        /// Jcbm and ListCode both read and write BH, so setting either changes the other.
        /// </summary>
        [XmlIgnore] public string Jcbm { get { return BH; } set { BH = value; } }
        [XmlIgnore] public string ListCode { get { return BH; } set { BH = value; } }
        /// <summary>
        /// A null CatalogID reads as -1; setting -1 stores -1, not null, so a round trip does not
        /// restore null.
        /// </summary>
        [XmlIgnore] public int ParentId { get { return CatalogID ?? -1; } set { CatalogID = value; } }
        /// <summary>
        /// A null Idx reads as 0; setting 0 stores 0, so Idx is no longer null afterwards.
        /// </summary>
        [XmlIgnore] public int SortIndex { get { return Idx ?? 0; } set { Idx = value; } }
        [XmlIgnore] public string JcbmSn { get; set; }
        [XmlIgnore] public string Sdgclbm { get; set; }
        [XmlIgnore] public string Zygclbm { get; set; }
        [XmlIgnore] public string Gljfybm { get; set; }
        [XmlIgnore] public string Gsgclbm { get; set; }
        [XmlIgnore] public string Purpose { get; set; }
        [XmlIgnore] public string Tag { get; set; }
        [XmlIgnore] public string GclxBm { get; set; }
        [XmlIgnore] public bool? Enable { get; set; }
        [XmlIgnore] public int? CustomListingRuleId { get; set; }
        [XmlIgnore] public bool? IsCatalog { get; set; }
        [XmlIgnore] public bool? IsCatalogSpecail { get; set; }
        [XmlIgnore] public bool? IsCustomListing { get; set; }
        [XmlIgnore] public bool? CostsKindCode { get; set; }
        [XmlIgnore] public DateTime? CreateTime { get; set; }
        /// <summary>
        /// 目录下的清单
        /// </summary>
        [XmlIgnore] public System.Collections.Generic.List<Listing> ListingBh { get; set; } = new System.Collections.Generic.List<Listing>();
            // 补充清单导航读的名字：单位为 DW；其余只在内存里，不存入清单表
        [XmlIgnore] public string Unit { get { return DW; } set { DW = value; } }
        [XmlIgnore] public string TZFYRate { get; set; }
        [XmlIgnore] public string DeBet { get; set; }
        [XmlIgnore] public string HTKey { get; set; }
        [XmlIgnore] public string DisplayOrder { get; set; }
        [XmlIgnore] public string KindID { get; set; }
        [XmlIgnore] public string ProKindID { get; set; }
        [XmlIgnore] public string IsDL { get; set; }
    }
}
