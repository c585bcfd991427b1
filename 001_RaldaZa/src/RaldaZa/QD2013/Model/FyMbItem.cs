/*
 * Groups the fee split tables of one fee type under a template and finds one of them by
 * sub-template id.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 分费定额模板
    /// </summary>
    [Serializable()]
    public class FyMbItem : Element
    {
        #region 字段
        private FyTableList m_FyTables;
        #endregion
        #region 构造函数

        public FyMbItem() { }
        #endregion        

        #region 属性
        /// <summary>
        /// 费用类型
        /// </summary>
        [XmlAttribute()]
        public string FeeType { get; set; }

        /// <summary>
        /// 分费对应表
        /// </summary>
        public FyTableList FyTables
        {
            get
            {
                return this.m_FyTables;
            }
            set
            {
                this.m_FyTables = value;
            }
        }
        #endregion
        #region 方法

        /// <summary>
        /// Returns the first table whose ZMbId equals id, or null when none does. The comparison is
        /// plain string equality, so case and spacing must match.
        /// </summary>
        public FyTable FindByZmbid(string id)
        {
            return this.FyTables.FirstOrDefault(p => id==p.ZMbId);
        }
        #endregion
    }
}
