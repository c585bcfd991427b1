/*
 * Catalog node entity for custom listings with the same tree shape as Catalog, but with a nullable
 * ID and a set of nullable int flags and string codes. ChildCatalogs is excluded from XML
 * serialization and starts empty, so serialized nodes keep only ParentID as their link.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    public class CustomListingCatalog
    {

        private List<CustomListingCatalog> _childCatalogs = new List<CustomListingCatalog>();
        /// <summary>
        /// Nullable here, unlike Catalog.ID, so an unset ID reads null rather than 0.
        /// </summary>
        private int? _id;
        private int? _idx;
        private string _name;
        private string _code;
        private int? _parentid;
        private string _notes;

        /// <summary>
        /// 子目录集合，不被xml序列化
        /// </summary>
        [XmlIgnore]
        public List<CustomListingCatalog> ChildCatalogs
        {
            get { return _childCatalogs; }
            set { _childCatalogs = value; }
        }
        public int? ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public int? Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public int? ParentID
        {
            get { return _parentid; }
            set { _parentid = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }


        /// <summary>
        /// 同级中的排序号（顶层目录下的按 Idx 排）
        /// </summary>
        public int? SortID { get; set; }
        public int? Version { get; set; }
        public int? rcid { get; set; }
        /// <summary>
        /// These flags are int? rather than bool, so callers test numeric values and null stays
        /// distinct from any value.
        /// </summary>
        public int? IsSimpleDj { get; set; }
        public int? IsInnerGj { get; set; }
        public int? IsMaterialCompensa { get; set; }
        public int? IsGcFb { get; set; }
        public int? IsFixedItem { get; set; }

        /// <summary>
        /// 工程专业编号
        /// </summary>
        public string gczybh { get; set; }
        public string Bm { get; set; }

        /// <summary>
        /// 标准工程名称
        /// </summary>
        public string bzgcmc { get; set; }
        public string sczbm { get; set; }
        public int? BxId { get; set; }
    }
}
