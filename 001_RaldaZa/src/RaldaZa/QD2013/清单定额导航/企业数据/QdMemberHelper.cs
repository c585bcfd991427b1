using System.Collections.Generic;

namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// The user's edits in the 企业数据 pane (UserDoList, one "ybh|column|value" line an edit) and the
    /// entries it works out.
    /// </summary>
    public class QdMemberHelper
    {
        private static readonly QdMemberHelper _instance = new QdMemberHelper();

        public static QdMemberHelper Instance
        {
            get { return _instance; }
        }

        public List<string> UserDoList { get; } = new List<string>();

        /// <summary>
        /// Keeps an edit of the top row; the edit is always taken.
        /// </summary>
        public bool AtTopRowEditChanged(string ybh, string column, string value)
        {
            this.UserDoList.Add(ybh + "|" + column + "|" + value);
            return true;
        }

        /// <summary>
        /// Keeps a saved row; the row is always taken.
        /// </summary>
        public bool DoSaveRowHandle(string ybh, string row)
        {
            this.UserDoList.Add(ybh + "|" + row);
            return true;
        }

        public QdCurrentYbhInfo CreateInfo(string entry, string ybh)
        {
            return new QdCurrentYbhInfo { Entry = entry, Ybh = ybh };
        }
    }
}
