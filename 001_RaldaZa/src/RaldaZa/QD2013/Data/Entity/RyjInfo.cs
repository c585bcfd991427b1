/*
 * Holds one record of machine, lock and bid information, mostly as strings. It covers CPU, memory
 * and disk serials, network card and IP addresses, the encryption-lock serial and owner, and the
 * software company, version and functions. It also holds the bidder and tendering project names, a
 * credit code, a few fields without doc comments, and an integer ID. Each property is a plain
 * pass-through to its private field with no parsing or checking, so any string, null included, is
 * accepted.
 */
using System;

namespace RaldaZa.QD2013.Data.Entity
{
    /// <summary>
    /// Marks every m_ field for serialization by formatters that require the attribute, so renaming
    /// or retyping a field breaks reading data written before the change.
    /// </summary>
    [Serializable]
    public class RyjInfo
    {
        #region 私有变量
        /// <summary>
        /// Strings start as null rather than empty until set, and m_ID starts at 0, so readers
        /// should expect nulls on a fresh instance.
        /// </summary>
        private int m_ID;
        private string m_GHSJ;
        private string m_CPUXLH;
        private string m_NCXLH;
        private string m_YPXLH;
        /// <summary>
        /// Both addresses are kept as free text, and nothing checks MAC or IP format.
        /// </summary>
        private string m_WKDZ;
        private string m_IPDZ;
        /// <summary>
        /// The lock serial, its owner and the credit code have no length or format rule here.
        /// </summary>
        private string m_JMSXLH;
        private string m_RJGSMC;
        private string m_RJBBH;
        private string m_BDMC;
        private string m_TBRMC;
        private string m_ZBXMMC;
        private string m_JMSSYR;
        private string m_SHXYDM;
        private string m_RJGN;
        private string m_DJBGRQ;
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
        /// GHSJ, BDMC and DJBGRQ carry no doc comment, and like the others they store whatever
        /// string is given.
        /// </summary>
        public string GHSJ
        {
            get { return m_GHSJ; }
            set { m_GHSJ = value; }
        }

        /// <summary>
        /// CPU序列号
        /// </summary>
        public string CPUXLH
        {
            get { return m_CPUXLH; }
            set { m_CPUXLH = value; }
        }

        /// <summary>
        /// 内存序列号
        /// </summary>
        public string NCXLH
        {
            get { return m_NCXLH; }
            set { m_NCXLH = value; }
        }

        /// <summary>
        /// 硬盘序列号
        /// </summary>
        public string YPXLH
        {
            get { return m_YPXLH; }
            set { m_YPXLH = value; }
        }

        /// <summary>
        /// 网卡物理地址
        /// </summary>
        public string WKDZ
        {
            get { return m_WKDZ; }
            set { m_WKDZ = value; }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IPDZ
        {
            get { return m_IPDZ; }
            set { m_IPDZ = value; }
        }

        /// <summary>
        /// 加密锁序列号
        /// </summary>
        public string JMSXLH
        {
            get { return m_JMSXLH; }
            set { m_JMSXLH = value; }
        }

        /// <summary>
        /// 软件公司名称
        /// </summary>
        public string RJGSMC
        {
            get { return m_RJGSMC; }
            set { m_RJGSMC = value; }
        }

        /// <summary>
        /// 软件版本号
        /// </summary>
        public string RJBBH
        {
            get { return m_RJBBH; }
            set { m_RJBBH = value; }
        }

        public string BDMC
        {
            get { return m_BDMC; }
            set { m_BDMC = value; }
        }

        /// <summary>
        /// 投标人名称
        /// </summary>
        public string TBRMC
        {
            get { return m_TBRMC; }
            set { m_TBRMC = value; }
        }

        /// <summary>
        /// 招标项目名称
        /// </summary>
        public string ZBXMMC
        {
            get { return m_ZBXMMC; }
            set { m_ZBXMMC = value; }
        }

        /// <summary>
        /// 加密锁所属人
        /// </summary>
        public string JMSSYR
        {
            get { return m_JMSSYR; }
            set { m_JMSSYR = value; }
        }

        /// <summary>
        /// 社会信用代码
        /// </summary>
        public string SHXYDM
        {
            get { return m_SHXYDM; }
            set { m_SHXYDM = value; }
        }

        /// <summary>
        /// 软件功能
        /// </summary>
        public string RJGN
        {
            get { return m_RJGN; }
            set { m_RJGN = value; }
        }

        public string DJBGRQ
        {
            get { return m_DJBGRQ; }
            set { m_DJBGRQ = value; }
        }

        #endregion

        public string ToDzXml()
        {
            return "";
        }
    }
}
