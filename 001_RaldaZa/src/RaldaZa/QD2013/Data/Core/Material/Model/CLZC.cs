/*
 * Serializable link record deriving from BaseModel that ties a component material (CLID) to its
 * parent material (ParentID), with a nullable content amount HL and a sort order.
 */
using System;

namespace RaldaZa.QD2013.Data.Core.Material.Model
{
    /// <summary>
    /// 实体类CLZC 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class CLZC : BaseModel
    {
        #region Model
        private int _clid;
        /// <summary>
        /// ParentID and Sort are plain ints, so an unset instance reads 0, while HL stays null.
        /// </summary>
        private int _parentid;
        private decimal? _hl;
        private int _sort;
        /// <summary>
        /// 组成材料ID
        /// </summary>
        public int CLID
        {
            set { _clid = value; }
            get { return _clid; }
        }
        /// <summary>
        /// 父材料ID
        /// </summary>
        public int ParentID
        {
            set { _parentid = value; }
            get { return _parentid; }
        }
        /// <summary>
        /// 含量
        /// </summary>
        public decimal? HL
        {
            set { _hl = value; }
            get { return _hl; }
        }
        public int Sort
        {
            set { _sort = value; }
            get { return _sort; }
        }
        #endregion Model
    }
}
