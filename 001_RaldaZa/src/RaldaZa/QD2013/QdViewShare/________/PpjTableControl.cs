using BrightIdeasSoftware;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.其它材料价格引用
{
	/// <summary>
	/// User control that lists material prices in a FastDataListView with nine columns; PPJ holds
	/// the material data being shown.
	/// </summary>
	public class PpjTableControl : UserControl
	{
        public delegate void DoubleClickHandle(object sender, EventArgs e);
        #region 字段
        private IContainer components;
        private FastDataListView listView;
        private OLVColumn olvColumn1;
        private OLVColumn olvColumn2;
        private OLVColumn olvColumn3;
        private OLVColumn olvColumn4;
        private OLVColumn olvColumn5;
        private OLVColumn olvColumn6;
        private OLVColumn olvColumn7;
        private OLVColumn olvColumn8;
        private OLVColumn olvColumn9;
        /// <summary>
        /// Plain get/set over the ppj field, with no validation and no refresh of the list view
        /// when it is assigned.
        /// </summary>
        public MaterialData PPJ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ppj;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ppj = value;
            }
        }

        private MaterialData ppj;
        /// <summary>
        /// Flag for marking an update in progress; nothing shown sets or reads it.
        /// </summary>
        private bool isUpdating;
        #endregion
    }

}
