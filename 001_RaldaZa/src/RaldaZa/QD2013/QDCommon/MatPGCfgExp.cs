/*
 * Data holders for property-editor settings: EditorCfgItem keeps one editor's text settings,
 * SelectItem names a selection tree, and NodeItem is a tree node that can nest further NodeItems.
 * All three are marked Serializable and do no validation; GcPropEditorConfigHelper fills them
 * while loading.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Every property is a string and stays null unless set; the loader always sets Name and sets
    /// the others only when the matching attribute exists.
    /// </summary>
    [Serializable]
    public class EditorCfgItem
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _caption;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        private string _editType;

        public string EditType
        {
            get { return _editType; }
            set { _editType = value; }
        }

        private string _list;

        public string List
        {
            get { return _list; }
            set { _list = value; }
        }

        private string _value;

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private string _code;

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _hint;

        public string Hint
        {
            get { return _hint; }
            set { _hint = value; }
        }

        private string _filter;

        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }

        private string _exp;

        public string Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private string _bz;

        public string Bz
        {
            get { return _bz; }
            set { _bz = value; }
        }
    }

    [Serializable]
    public class SelectItem
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _caption;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }
        /// <summary>
        /// Created with the object and exposed without a setter, so callers build the tree by
        /// adding to this same list.
        /// </summary>
        List<NodeItem> _nodes = new List<NodeItem>();

        public List<NodeItem> Nodes
        {
            get
            {
                return _nodes;
            }
        }
    }

    [Serializable]
    public class NodeItem
    {
        private string _caption;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        private string _code;

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// As in SelectItem, this child list is created once and is only ever added to, never
        /// replaced.
        /// </summary>
        List<NodeItem> _nodes = new List<NodeItem>();

        /// <summary>The shown text (the caption), the tag (the code) and the items under it (the nodes).</summary>
        public string Text { get { return Caption; } }
        public string Tag { get { return Code; } }
        /// <summary>
        /// Returns the same list instance as Nodes, so a node added through either is seen through
        /// both.
        /// </summary>
        public List<NodeItem> Items { get { return Nodes; } }

        public List<NodeItem> Nodes
        {
            get
            {
                return _nodes;
            }
        }
    }
}
