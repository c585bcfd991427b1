/*
 * User control state: two MaterialData lists, five fixed type labels, and flags for double-click
 * closing and searching.
 */
using BrightIdeasSoftware;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.其它材料价格引用
{
    public partial class OtherMatTableControl : UserControl
    {
        private bool _closeOnDbClk;

        private List<MaterialData> _materials;

        private List<MaterialData> _dispmaterials;

        /// <summary>
        /// The reference is readonly, but the list contents can still change.
        /// </summary>
        private readonly List<string> _typeList = new List<string> { "人材", "机械", "材料", "商品砼", "垂运" };

        private bool _canFind;

        /// <summary>
        /// Auto-property with its own backing field, separate from _closeOnDbClk.
        /// </summary>
        private bool CloseOnDbClk
        {
            get;
            set;
        }

        public delegate void DoubleClickHandle(object sender, EventArgs e);
    }
}
