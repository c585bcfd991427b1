/*
 * Shows materials from supplier price quotes in a detail-mode list view that fills the control.
 * InitializeComponent builds nine columns, each bound by aspect name to a material property.
 * UpdateView then loads the Material of each ppjCompanys entry as one row. PPJ is stored on its
 * own and is not read by the list.
 */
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

        public PpjTableControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 显示的各家品牌报价
        /// </summary>
        public System.Collections.Generic.List<RaldaZa.QD2013.QDCommon.PpjCompanys> ppjCompanys { get; set; }

        /// <summary>
        /// 按 ppjCompanys 重新列出报价（每家一行）
        /// </summary>
        public void UpdateView(bool isUpdating)
        {
            // The flag holds the caller's value only while SetObjects runs and is reset to false
            // on normal return.
            this.isUpdating = isUpdating;
            // SetObjects replaces every row, in list order: three companies give three rows. A
            // null ppjCompanys falls back to an empty list, which clears the view.
            this.listView.SetObjects(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(this.ppjCompanys ?? new System.Collections.Generic.List<RaldaZa.QD2013.QDCommon.PpjCompanys>(), p => p.Material)));
            this.isUpdating = false;
        }

        /// <summary>
        /// Each column reads the material property named by its AspectName; for example, the 单价
        /// column reads DJ.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView = new FastDataListView();
            this.olvColumn1 = new OLVColumn { AspectName = "MC", Text = "名称", Width = 140 };
            this.olvColumn2 = new OLVColumn { AspectName = "GG", Text = "规格", Width = 100 };
            this.olvColumn3 = new OLVColumn { AspectName = "DW", Text = "单位", Width = 50 };
            this.olvColumn4 = new OLVColumn { AspectName = "DJ", Text = "单价", Width = 70 };
            this.olvColumn5 = new OLVColumn { AspectName = "SHDJ", Text = "审核单价", Width = 70 };
            this.olvColumn6 = new OLVColumn { AspectName = "Gyfs", Text = "供应商", Width = 90 };
            this.olvColumn7 = new OLVColumn { AspectName = "PP", Text = "品牌", Width = 90 };
            this.olvColumn8 = new OLVColumn { AspectName = "CKJ", Text = "参考价", Width = 70 };
            this.olvColumn9 = new OLVColumn { AspectName = "BZ", Text = "备注", Width = 120 };
            this.SuspendLayout();
            this.listView.Columns.AddRange(new ColumnHeader[] { this.olvColumn1, this.olvColumn2, this.olvColumn3, this.olvColumn4, this.olvColumn5, this.olvColumn6, this.olvColumn7, this.olvColumn8, this.olvColumn9 });
            this.listView.Dock = DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.Name = "listView";
            this.listView.View = System.Windows.Forms.View.Details;
            this.Controls.Add(this.listView);
            this.Name = "PpjTableControl";
            this.Size = new System.Drawing.Size(600, 300);
            this.ResumeLayout(false);
        }
    }

}
