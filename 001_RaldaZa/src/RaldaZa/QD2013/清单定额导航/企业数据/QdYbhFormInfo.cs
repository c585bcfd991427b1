using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// What the 企业数据 pane shows for one bill: the bill (XmItem), its forms of the sub-number
    /// figures, the user's edits, and ReloadSource, which reads the figures of a sub-number (ybh) again
    /// and keeps it as CurrentYbh.
    /// </summary>
    public class QdYbhFormInfo
    {
        private Action<string> _reloadSource;

        public object FormDataBY { get; set; }
        public object FormDataDW { get; set; }
        public object FormDataFX { get; set; }
        public object FormDataRG { get; set; }
        public object FormDataDX { get; set; }
        public object FormDataQdNotSplit { get; set; }
        public object FormDataQdSplit { get; set; }
        public XmItem XmItem { get; set; }
        public List<string> FormDataUserDo { get; set; }
        public Func<string, string, string, bool> AtRowEditChanged { get; set; }
        public Func<string, string, bool> DoSaveRow { get; set; }

        /// <summary>
        /// The sub-number last read.
        /// </summary>
        public string CurrentYbh { get; private set; }

        public Action<string> ReloadSource
        {
            get
            {
                if (this._reloadSource == null)
                {
                    return null;
                }
                return ybh =>
                {
                    this.CurrentYbh = ybh;
                    this._reloadSource(ybh);
                };
            }
            set { this._reloadSource = value; }
        }
    }
}
