/*
 * Carries eight string values for one log record as get/set properties over private fields.
 * Nothing is checked or derived, and every value stays null until a caller sets it.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDBusiness
{
    public class ComposeLogDto
    {
        private string m_SsSn;
        private string m_LockNo;
        private string m_Name;
        private string m_IdNumber;
        private string m_LoginUser;
        private string m_ProjectName;
        private string m_Time;
        private string m_SoftVer;

        public string SsSn
        {
            get { return m_SsSn; }
            set { m_SsSn = value; }
        }
        public string LockNo
        {
            get { return m_LockNo; }
            set { m_LockNo = value; }
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public string IdNumber
        {
            get { return m_IdNumber; }
            set { m_IdNumber = value; }
        }
        /// <summary>
        /// 组价登录账户名
        /// </summary>
        public string LoginUser
        {
            get { return m_LoginUser; }
            set { m_LoginUser = value; }
        }
        /// <summary>
        /// 工程名
        /// </summary>
        public string ProjectName
        {
            get { return m_ProjectName; }
            set { m_ProjectName = value; }
        }
        /// <summary>
        /// 生成时间 "dd/MM/yyyy HH:mm:ss"
        /// </summary>
        public string Time
        {
            // Time is kept as a plain string. Nothing here parses it or checks it against the
            // format in its summary, so whoever fills the record must produce that text.
            get { return m_Time; }
            set { m_Time = value; }
        }

        /// <summary>
        /// 软件版本
        /// </summary>
        public string SoftVer
        {
            get { return m_SoftVer; }
            set { m_SoftVer = value; }
        }
    }
}
