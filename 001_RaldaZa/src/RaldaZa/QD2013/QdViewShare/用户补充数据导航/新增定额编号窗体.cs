/*
 * A WinForms dialog that holds a DeBh string and a deList of BaseModel entries as settable
 * properties for its caller. The validator and both button handlers return without acting.
 * InitializeComponent creates no controls, so the label, text box and buttons stay null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Data.Core.Standard.Model;


namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    public class 新增定额编号窗体 : Form
    {
        private string _deBh;

        public 新增定额编号窗体()
        {
            InitializeComponent();
        }

        public string DeBh
        {
            set { _deBh = value; }
            get { return _deBh; }
        }

        private List<RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel> _deList;

        public List<RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel> deList
        {
            get { return _deList; }
            set { _deList = value; }
        }

        /// <summary>
        /// Returns true for any CustomRation, including null.
        /// </summary>
        private bool DeValidator(CustomRation p)
        {
            return true;
        }

        /// <summary>
        /// Both click handlers return at once, leaving DeBh and DialogResult unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            return;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// components is only ever null here, so the guarded branch is skipped and only
        /// base.Dispose runs.
        /// </summary>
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
            return;
        }

        private Label label1;
        private TextBox textBox1;
        private Button button1;
        private Button button2;

        private IContainer components = null;
        #endregion
    }
}
