
/*
 * Adds to Properties two plain integer fields, ListingID and idx, so a Properties record can be
 * paired with a listing and carry an index; both start at 0, and the accessors only store and
 * return them.
 */
using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.Data.Entity;

namespace RaldaZa.QD2013.Data.Entity
{
    /// <summary>
    /// class PropertiesPlus
    /// </summary>
    public class PropertiesPlus : Properties
    {
        #region 私有变量
        private int m_ListingID;
        private int _idx;
        #endregion
        #region 公共属性
        /// <summary>
        /// 清单 ID
        /// </summary>
        public int ListingID
        {
            get { return m_ListingID; }
            set { m_ListingID = value; }
        }

        /// <summary>
        /// idx
        /// </summary>
        public int idx
        {
            get { return _idx; }
            set { _idx = value; }
        }
        #endregion

    }
}
