/*
 * Carries a consumption row for data-contract serialization: it extends ClItem with a
 * process-method string and a list of mix-ratio entries, both plain stored fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QB.Model
{
    /// <summary>
    /// 消耗量
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    [DataContract()]
    public class XhlItem : ClItem
    {
        private string gyfs;

        #region 构造函数

        public XhlItem()
        {

        }
        #endregion


        #region 属性
        
        /// <summary>
        /// 工艺方式
        /// </summary>
        [DataMember()]
        public string GYFS
        {
            get { return gyfs; }
            set { gyfs = value; }
        }

        /// <summary>
        /// Starts null, since neither an initializer nor the constructor creates a list; callers
        /// must assign one before adding entries.
        /// </summary>
        private List<PhbItem> phbItems;
        /// <summary>
        /// 配合比集合
        /// </summary>
        [DataMember()]
        public List<PhbItem> PhbItems
        {
            get { return phbItems; }
            set { phbItems = value; }
        }

        #endregion
    }
}
