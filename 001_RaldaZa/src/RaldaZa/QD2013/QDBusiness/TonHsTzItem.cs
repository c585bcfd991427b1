/*
 * Extends a condition with a group name, an edit type, an execution flag, and links to a group and
 * to sub-conditions. TonHsTzUtils.ExecHs applies only the items whose flag is set.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using System.Web.Caching;

namespace RaldaZa.QD2013.QDBusiness
{
    public class TonHsTzItem : TjItem
    {
        #region 属性
        string _group;
        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }
        string _editType;
        public string EditType
        {
            get { return _editType; }
            set { _editType = value; }
        }
        bool _isExec;
        public bool _IsExec
        {
            get { return _isExec; }
            set { _isExec = value; }
        }
        /// <summary>
        /// Alias for _IsExec. Both read and write the same field, so setting either one changes
        /// what both return.
        /// </summary>
        public bool IsExec
        {
            get { return _IsExec; }
            set { _IsExec = value; }
        }
        TonHsTzGroup _tonHstzGroup;
        public TonHsTzGroup TonHstzGroup
        {
            get
            {
                return _tonHstzGroup;
            }
            set { _tonHstzGroup = value; }
        }
        List<TjItem> _tjItems;
        public List<TjItem> TjItems
        {
            get { return _tjItems; }
            set { _tjItems = value; }
        }
        #endregion
        public TonHsTzItem() { }
    }
}
