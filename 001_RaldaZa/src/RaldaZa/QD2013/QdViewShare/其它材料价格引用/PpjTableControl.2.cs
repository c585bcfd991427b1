/*
 * User control holding one MaterialData item, a FastDataListView with nine columns, and a
 * double-click closing flag kept both as a field and as a property.
 */
using BrightIdeasSoftware;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.其它材料价格引用
{
    public class PpjTableControl : UserControl
    {
        private MaterialData _ppj;

        private bool _closeOnDbClk;

        private IContainer components;

        private FastDataListView lvData;

        private OLVColumn colMc;

        private OLVColumn colGG;

        private OLVColumn colDW;

        private OLVColumn colDJ;

        private OLVColumn colSHDJ;

        private OLVColumn colGYS;

        private OLVColumn colPP;

        private OLVColumn colCKJ;

        private OLVColumn colBZ;

        /// <summary>
        /// Auto-property with its own backing field, so setting it leaves _closeOnDbClk unchanged.
        /// </summary>
        private bool CloseOnDbClk
        {
            get;
            set;
        }

        /// <summary>
        /// Same signature as EventHandler, but a separate nested type from
        /// OtherMatTableControl.DoubleClickHandle.
        /// </summary>
        public delegate void DoubleClickHandle(object sender, EventArgs e);
    }
}
