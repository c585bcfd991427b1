/*
 * Defines a serializable work-content entry made of an ID, a name and a unit. A subclass adds
 * ListingID and idx so an entry can be paired with a listing and carry an index, in the same way
 * as PropertiesPlus. The accessors only store and return values.
 */
using System;


using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.Data.Entity;

namespace RaldaZa.QD2013.Data.Entity
{
    /// <summary>
    /// Serialization covers the three m_ fields of this class, so renaming them breaks reading data
    /// written earlier.
    /// </summary>
    [Serializable]
    public class WorkContents
    {
        #region 私有变量
        private int m_ID;
        private string m_Name;
        private string m_DW;
        #endregion
        #region 公共属性
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        /// 工作内容
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string DW
        {
            get { return m_DW; }
            set { m_DW = value; }
        }
        #endregion
    }

    /// <summary>
    /// class WorkContentsPlus
    /// </summary>
    public class WorkContentsPlus : WorkContents
    {
        #region 私有变量
        /// <summary>
        /// Both fields start at 0 until assigned, and nothing ties ListingID to an existing
        /// listing.
        /// </summary>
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
