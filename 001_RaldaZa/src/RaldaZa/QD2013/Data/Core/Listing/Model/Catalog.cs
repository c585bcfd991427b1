/*
 * Serializable entity for one catalog node: a non-nullable ID, nullable Idx and ParentID, name,
 * code, Dq, notes and condition, plus free string attributes and an int Sort. ChildCatalogs is
 * excluded from XML serialization, so a serialized node carries no children, and only ParentID
 * links it to its parent. ChildCatalogs starts as an empty list, so children can be added without
 * a null check unless a caller assigns null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    /// <summary>
    /// 工程目录(Catalog)实体
    /// </summary>
    [Serializable]
    public class Catalog
    {
        public Catalog()
        { }
        #region Model
        private List<Catalog> _childCatalogs = new List<Catalog>();
        /// <summary>
        /// ID is a plain int, so an unset ID reads 0, while Idx and ParentID read null when unset.
        /// </summary>
        private int _id;
        private int? _idx;
        private string _name;
        private string _code;
        private int? _parentid;
        private string _notes;
        private string _Dq;
        private string _condition;

        /// <summary>
        /// 子目录集合，不被xml序列化
        /// </summary>
        [XmlIgnore]
        public List<Catalog> ChildCatalogs
        {
            get { return _childCatalogs; }
            set { _childCatalogs = value; }
        }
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
        public string Dq
        {
            get { return _Dq; }
            set { _Dq = value; }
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
        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        /// <summary>
        /// 全表排序号
        /// </summary>
        public int Sort { get; set; }
        public string Remark { get; set; }
        public string Type { get; set; }
        public string Unit { get; set; }
        public string Content { get; set; }
        public string Alias { get; set; }
        public string Param { get; set; }
        public string Factor { get; set; }
        public string Attachment { get; set; }
        public string Height { get; set; }
        public string Align { get; set; }
        #endregion Model

    }
}
