/*
 * Builds a matching rule for summary elements from five field checkboxes and returns it through a
 * delegate. The caller gets the shared form from GetForm, sets List and BandFilterData, and shows
 * the form. On OK, Filter_Cl is passed to BandFilterData. Filter_Cl builds a key for each item in
 * List from the checked fields and compares it with an element's clhzGroupKey property. Closing
 * the form by any route closes all filter windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 设置controller的搜索条件(利用action事件链进行实现)
    /// </summary>
    public class 材料过滤条件窗体 : Form
    {
        /// <summary>
        /// The shared instance. A disposed one is replaced on the next GetForm call.
        /// </summary>
        static 材料过滤条件窗体 _form = null;
        /// <summary>
        /// 通过它可以用 委托 将搜索结果传递给requestor
        /// </summary>
        public Action<Func<Element, bool>> BandFilterData { get; set; }
        /// <summary>
        /// 传入加了条件之后表格的数据
        /// </summary>
        public IEnumerable<ClHzItem> List { get; set; }

        public 材料过滤条件窗体()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unlike the search window, this does not show the form; the caller must.
        /// </summary>
        public static 材料过滤条件窗体 GetForm()
        {
            if (_form == null || _form.IsDisposed)
            {
                _form = new 材料过滤条件窗体();
            }
            _form.Activate();
            return _form;
        }

        /// <summary>
        /// BandFilterData must be set before OK is clicked.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // BandFilterData receives the filter before Close runs, while the form is still open.
            BandFilterData(this.Filter_Cl);
            this.Close();
        }

        /// <summary>
        /// An overload taking an item, separate from object.GetHashCode. It joins the checked
        /// fields in the fixed order MC, GG, DW, LBStr, PP with no separator, and null fields add
        /// nothing. For example, with only MC "水泥" and DW "t" checked the key is "水泥t".
        /// </summary>
        private string GetHashCode(ClHzItem item)
        {
            var str = "";
            if (chkMC.Checked)
            {
                str += item.MC;
            }
            if (chkGG.Checked)
            {
                str += item.GG;
            }
            if (chkDW.Checked)
            {
                str += item.DW;
            }
            if (chkLB.Checked)
            {
                str += item.LBStr;
            }
            if (chkPP.Checked)
            {
                str += item.PP;
            }
            return str;
        }
        /// <summary>
        /// Passes when the element's clhzGroupKey equals the key of any item in List. An empty List
        /// passes nothing. The checkboxes are read on every call.
        /// </summary>
        private bool Filter_Cl(Element item)
        {
            // Each call recomputes the key of every item in List. Equals(object) is true only when
            // the property value is a string with the same characters. With every box unchecked,
            // each key is empty, so only elements whose group key is an empty string pass.
            return List.Any(x => this.GetHashCode(x)
                .Equals(item.GetExtPropValue(ClhzExtPropNames.clhzGroupKey)));
        }

        /// <summary>
        /// OK and the title-bar close button both reach this handler, so either one closes every
        /// filter window.
        /// </summary>
        private void 材料过滤条件_FormClosed(object sender, FormClosedEventArgs e)
        {
            MaterialFilterWindows.CloseAllFilterWindows();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkMC = new System.Windows.Forms.CheckBox();
            this.chkGG = new System.Windows.Forms.CheckBox();
            this.chkDW = new System.Windows.Forms.CheckBox();
            this.chkPP = new System.Windows.Forms.CheckBox();
            this.chkLB = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkMC
            // 
            this.chkMC.AutoSize = true;
            this.chkMC.Checked = true;
            this.chkMC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMC.Location = new System.Drawing.Point(15, 11);
            this.chkMC.Name = "chkMC";
            this.chkMC.Size = new System.Drawing.Size(72, 16);
            this.chkMC.TabIndex = 0;
            this.chkMC.Text = "匹配名称";
            this.chkMC.UseVisualStyleBackColor = true;
            // 
            // chkGG
            // 
            this.chkGG.AutoSize = true;
            this.chkGG.Checked = true;
            this.chkGG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGG.Location = new System.Drawing.Point(96, 11);
            this.chkGG.Name = "chkGG";
            this.chkGG.Size = new System.Drawing.Size(72, 16);
            this.chkGG.TabIndex = 0;
            this.chkGG.Text = "匹配规格";
            this.chkGG.UseVisualStyleBackColor = true;
            // 
            // chkDW
            // 
            this.chkDW.AutoSize = true;
            this.chkDW.Checked = true;
            this.chkDW.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDW.Location = new System.Drawing.Point(177, 11);
            this.chkDW.Name = "chkDW";
            this.chkDW.Size = new System.Drawing.Size(72, 16);
            this.chkDW.TabIndex = 0;
            this.chkDW.Text = "匹配单位";
            this.chkDW.UseVisualStyleBackColor = true;
            // 
            // chkPP
            // 
            this.chkPP.AutoSize = true;
            this.chkPP.Checked = true;
            this.chkPP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPP.Location = new System.Drawing.Point(15, 33);
            this.chkPP.Name = "chkPP";
            this.chkPP.Size = new System.Drawing.Size(72, 16);
            this.chkPP.TabIndex = 0;
            this.chkPP.Text = "匹配品牌";
            this.chkPP.UseVisualStyleBackColor = true;
            // 
            // chkLB
            // 
            this.chkLB.AutoSize = true;
            this.chkLB.Checked = true;
            this.chkLB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLB.Location = new System.Drawing.Point(96, 33);
            this.chkLB.Name = "chkLB";
            this.chkLB.Size = new System.Drawing.Size(72, 16);
            this.chkLB.TabIndex = 0;
            this.chkLB.Text = "匹配类别";
            this.chkLB.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(195, 26);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(67, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // 材料过滤条件窗体
            // 
            this.ClientSize = new System.Drawing.Size(274, 65);
            this.Controls.Add(this.chkMC);
            this.Controls.Add(this.chkGG);
            this.Controls.Add(this.chkDW);
            this.Controls.Add(this.chkPP);
            this.Controls.Add(this.chkLB);
            this.Controls.Add(this.btnOK);
            this.Name = "材料过滤条件窗体";
            this.Text = "过滤的条件";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.材料过滤条件_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkMC;
        private System.Windows.Forms.CheckBox chkGG;
        private System.Windows.Forms.CheckBox chkDW;
        private System.Windows.Forms.CheckBox chkPP;
        private System.Windows.Forms.CheckBox chkLB;
        private System.Windows.Forms.Button btnOK;

        #endregion
    }
}
