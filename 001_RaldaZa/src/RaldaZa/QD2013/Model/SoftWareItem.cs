/*
 * Holds the pricing software and bid details as six text properties, and lets its base class
 * compare and copy them. GetHashcode2 folds those six values into one hash, and AssignTo copies
 * the same six onto another SoftWareItem. Sid and Exe take part in neither, so two items that
 * differ only there hash alike, and AssignTo does not carry those two over.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 软件信息
    /// </summary>
    public class SoftWareItem : RyjInfoLogByTimeBaseElement
    {
        #region 基本属性【计价软件公司名称、计价软件版本号、计价软件用途、标段名称、投标人名称、招标项目名称】

        private string _softwareCompany;
        public string 计价软件公司名称
        {
            get { return _softwareCompany; }
            set { _softwareCompany = value; }
        }

        private string _softwareVersion;
        public string 计价软件版本号
        {
            get { return _softwareVersion; }
            set { _softwareVersion = value; }
        }

        private string _softwareUsage;
        public string 计价软件用途
        {
            get { return _softwareUsage; }
            set { _softwareUsage = value; }
        }

        private string _sectionName;
        public string 标段名称
        {
            get { return _sectionName; }
            set { _sectionName = value; }
        }

        private string _bidderName;
        public string 投标人名称
        {
            get { return _bidderName; }
            set { _bidderName = value; }
        }

        private string _tenderProjectName;
        public string 招标项目名称
        {
            get { return _tenderProjectName; }
            set { _tenderProjectName = value; }
        }
        #endregion

        /// <summary>
        /// Each value follows its label and ends with a newline, so moving text from one field to
        /// the next changes the string. A null property concatenates as an empty string, so null
        /// and "" give the same hash.
        /// </summary>
        public override uint GetHashcode2()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("计价软件公司名称:" + 计价软件公司名称 + "\n");
            sb.Append("计价软件版本号:" + 计价软件版本号 + "\n");
            sb.Append("计价软件用途:" + 计价软件用途 + "\n");
            sb.Append("标段名称:" + 标段名称 + "\n");
            sb.Append("投标人名称:" + 投标人名称 + "\n");
            sb.Append("招标项目名称:" + 招标项目名称 + "\n");
            return sb.ToString().Hashcode();
        }

        /// <summary>
        /// The cast throws InvalidCastException unless obj is a SoftWareItem or a subclass of it.
        /// Only the six basic properties are copied.
        /// </summary>
        protected override void AssignTo(object obj)
        {
            var target = (SoftWareItem)obj;
            target.计价软件公司名称 = this.计价软件公司名称;
            target.计价软件版本号 = this.计价软件版本号;
            target.计价软件用途 = this.计价软件用途;
            target.标段名称 = this.标段名称;
            target.投标人名称 = this.投标人名称;
            target.招标项目名称 = this.招标项目名称;
        }

        /// <summary>
        /// The software's name in the template data and its folder.
        /// </summary>
        public string Sid { get; set; }

        public string Exe { get; set; }
    }
}
