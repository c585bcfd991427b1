/*
 * Describes one material price adjustment entry: an identifier and a name as strings, an original
 * and a replacement unit price as doubles, and an adjustment ratio.
 */
namespace RaldaZa.QD2013.QDBusiness
{
    public class Wjtz_JcTzItem
    {
        // 材料编号
        private string m_bh;
        public string Bh
        {
            get
            {
                return m_bh;
            }
            set
            {
                m_bh = value;
            }
        }

        // 材料名称
        private string m_mc;
        public string Mc
        {
            get
            {
                return m_mc;
            }
            set
            {
                m_mc = value;
            }
        }

        // 材料原单价
        private double m_srcDj;
        public double SrcDj
        {
            get
            {
                return m_srcDj;
            }
            set
            {
                m_srcDj = value;
            }
        }

        // 材料替换后的单价
        private double m_repDj;
        public double RepDj
        {
            get
            {
                return m_repDj;
            }
            set
            {
                m_repDj = value;
            }
        }

        // 材料调整系数
        private string m_djJcBl;
        /// <summary>
        /// Unlike the two prices, this ratio is a string, so converting it to a number happens
        /// wherever it is read and not in this class.
        /// </summary>
        public string DjJcBl
        {
            get
            {
                return m_djJcBl;
            }
            set
            {
                m_djJcBl = value;
            }
        }
    }
}
