using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.QD2013.RationHS.HS;
using System.Drawing;
using RaldaZa.QD2013.RationHS;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.RationHS.HS
{
    /// <summary>
    /// 定额换算汇总窗体
    /// </summary>
    public class DeHsHz : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeHsHz()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from the finalizer, where
            // other managed objects may already have been finalized.
            if (disposing)
            {
                // components is not assigned in the shown InitializeComponent, so this check
                // avoids a NullReferenceException.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Base disposal runs in both cases, so the form's own resources are always released.
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // DeHsHz
            // 
            this.ClientSize = new System.Drawing.Size(1087, 718);
            this.Name = "DeHsHz";
        }
        #endregion
    }
}
