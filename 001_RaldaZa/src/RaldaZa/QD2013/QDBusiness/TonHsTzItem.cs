using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using System.Web.Caching;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// One adjustment inside a group. It extends TjItem with its owning group, an edit type and an
    /// execute flag.
    /// </summary>
    public class TonHsTzItem : TjItem
    {
        #region 属性
        string vam;
        public string Group
        {
            get { return vam; }
            set { vam = value; }
        }
        string van;
        public string EditType
        {
            get { return van; }
            set { van = value; }
        }
        bool vao;
        /// <summary>
        /// _IsExec and IsExec read and write the same field. ExecHs checks _IsExec, so setting
        /// either property enables the item.
        /// </summary>
        public bool _IsExec
        {
            get { return vao; }
            set { vao = value; }
        }
        public bool IsExec
        {
            get { return _IsExec; }
            set { _IsExec = value; }
        }
        TonHsTzGroup vap;
        public TonHsTzGroup TonHstzGroup
        {
            get
            {
                return vap;
            }
            set { vap = value; }
        }
        List<TjItem> vaq;
        public List<TjItem> TjItems
        {
            get { return vaq; }
            set { vaq = value; }
        }
        #endregion
        public TonHsTzItem() { }
    }
}
