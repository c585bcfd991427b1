/*
 * Holds three strings as get/set properties over private fields, with no checks. Each one stays
 * null until it is set.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDBusiness
{
    public class SsInfo
    {
        private string m_LockNo;
        private string m_Mc;
        private string m_IdNumber;

        public string LockNo
        {
            get { return m_LockNo; }
            set { m_LockNo = value; }
        }
        public string Mc
        {
            get { return m_Mc; }
            set { m_Mc = value; }
        }
        public string IdNumber
        {
            get { return m_IdNumber; }
            set { m_IdNumber = value; }
        }

    }
}
