/*
 * Wraps one catalog node's XElement and exposes three of its attributes as read-only strings,
 * along with a parent link, a sort level and a selection flag.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
namespace RaldaZa.QD2013.Model
{
    //目录模型
    public class CatalogModel
    {
        /// <summary>
        /// Public field that callers assign to link this node to the node above it.
        /// </summary>
        public CatalogModel parent;
        /// <summary>
        /// AutoName, Var and Type all query this element on every read, so attribute changes show
        /// through at once.
        /// </summary>
        public XElement Data;
        public bool IsGenZbmc;
        private int _SL;
        /// <summary>
        /// Starts true, so a new node counts as selected until it is cleared.
        /// </summary>
        private bool _IsSelected=true;
        private List<Dictionary<string, bool>> _ConditionList;
        
        private bool _IsExpired = false;
        private List<CatalogModel> _skipToCatalogs;

        public string AutoName
        {
            get
            {
                return Data.AttributeValue("AutoName");
            }
        }
        public string Var
        {
            get
            {
                return Data.AttributeValue("变量");
            }
        }
        /// <summary>
        /// Plain stored value, with no range check.
        /// </summary>
        public int SortLevel
        {
            get
            {
                return _SL;
            }
            set
            {
                _SL = value;
            }
        }

        public List<Dictionary<string,bool>> ConditionList
        {
            get
            {
                return _ConditionList;
            }
        }

        public string Type
        {
            get
            {
                return Data.AttributeValue("分部分项");
            }
        }

        public bool IsSelected
        { get { return _IsSelected; } set { _IsSelected = value; } }

    }
}
