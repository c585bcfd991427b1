/*
 * Holds one fee configuration entry as four separate string properties with plain get and set
 * access and no checks, so any of them may be null until it is assigned.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 费用参数配置项。
    /// </summary>
    public class FyConfig
    {
        /// <summary>
        /// 费用Id。
        /// </summary>
        private string m_id;
        /// <summary>
        /// The Id is stored and returned unchanged; nothing here rejects null, empty or duplicate
        /// values.
        /// </summary>
        public string Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        /// <summary>
        /// 费用名称。
        /// </summary>
        private string m_name;
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// 费用的类型。
        /// </summary>
        private string m_fyType;
        public string FyType
        {
            get
            {
                return m_fyType;
            }
            set
            {
                m_fyType = value;
            }
        }

        /// <summary>
        /// 计算基数计算式。
        /// </summary>
        private string m_tj;
        /// <summary>
        /// The expression is kept as raw text and is never parsed or validated in this class.
        /// </summary>
        public string Tj
        {
            get
            {
                return m_tj;
            }
            set
            {
                m_tj = value;
            }
        }
    }
}
