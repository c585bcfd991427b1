/*
 * Fills a list box with column 0 of every row that AjlData.ShareXhTable returns for a catalogue
 * workbook under the system path. Once the form is shown, it selects the entry whose text equals
 * Mc. OK and a double-click share the same check and build a fresh InfoPrice from the selected
 * text, closing with DialogResult.OK. Cancel leaves SelectedItem as it was.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.计价依据
{
    /// <summary>
    /// Picks a machinery shift-rate table by name. The result has Bm "机械台班" and Name set to the
    /// chosen list text.
    /// </summary>
    public class SelectJxtbFrm : Form
    {
        /// <summary>
        /// Null until OK or a double-click succeeds, so callers should read it only after
        /// DialogResult.OK.
        /// </summary>
        private QDCommon.InfoPrice selectedItem;
        /// <summary>
        /// The name to preselect. A null or empty value skips LocateWj in Shown.
        /// </summary>
        private string mc;
        /// <summary>
        /// 机械台班
        /// </summary>
        public QDCommon.InfoPrice SelectedItem
        {
            get { return this.selectedItem; }
            set { this.selectedItem = value; }
        }

        /// <summary>
        /// This constructor does not load the list, so OK can only show the "not selected" warning.
        /// </summary>
        public SelectJxtbFrm()
        {
            InitializeComponent();            
        }

        /**
         * 设置初始显示工作簿。如果该工作簿在列表中不存在，造成的结果就是没有工作簿项被默认选中
         */
        public SelectJxtbFrm(string mc)
        {
            InitializeComponent();
            // The list must be filled before Shown runs, because LocateWj searches its items.
            LoadJxtb();
            // Only stored here. The match runs in Shown, after the list has been filled.
            this.Mc = mc;
        }

        public string Mc
        {
            get { return this.mc; }
            set { this.mc = value; }
        }

        /// <summary>
        /// 获取机械台班
        /// </summary>
        private void LoadJxtb()
        {
            // The path is built by plain concatenation, so GetSysPath must end with a separator
            // for the file to be found.
            string sXH = VBStructFunc.GetSysPath() + @"机械台班定额\开发时间排列目录.xls";

            AjlData syFunc = new AjlData();
            System.Data.DataTable dt;
            Exception excError;
            // Column 0 of each row becomes one list entry. A null or empty table leaves the list
            // untouched and empty.
            dt = syFunc.ShareXhTable(sXH, "机械台班定额", out excError);
            // excError is not inspected. A failed read shows up only as a null or empty table.
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            // Cleared only once rows are available, so a failed read keeps whatever the list held.
            lboxMachineClass.Items.Clear();
            for (int i = 0; i < dt.Rows.Count; ++i)
            {
                // ToString on a DBNull cell yields an empty string, so blank cells still become
                // entries.
                this.lboxMachineClass.Items.Add(dt.Rows[i][0].ToString());
            }
            if (lboxMachineClass.Items.Count > 0)
            {
                // The first item is preselected, but LocateWj clears it when Mc is set.
                lboxMachineClass.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when LocateWj found no match or the list is empty.
            if (this.lboxMachineClass.SelectedIndex < 0)
            {
                MessageBox.Show("未选定当前的机械台班，请选定当前机械台班！");
                return;
            }
            // A new object is built each time, so an earlier SelectedItem reference is not
            // modified.
            this.SelectedItem = new QDCommon.InfoPrice();
            this.SelectedItem.Name = this.lboxMachineClass.SelectedItem.ToString();
            this.SelectedItem.Bm = "机械台班";
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void SelectJxtbFrm_Shown(object sender, EventArgs e)
        {
            if(!string.IsNullOrEmpty(this.Mc))
            {
                LocateWj(this.Mc);
            }
            
        }

        /// <summary>
        /// Exact, case-sensitive text match. The selection is cleared first, so an unmatched name
        /// leaves nothing selected, as the constructor note says.
        /// </summary>
        private void LocateWj(string e)
        {
            this.lboxMachineClass.ClearSelected();
            // j advances with i on every miss, so it equals the index of the matching item.
            int i, j = 0;
            for (i = 0; i < lboxMachineClass.Items.Count; i++)
            {
                if (lboxMachineClass.Items[i].ToString()==e)
                {
                    // TopIndex scrolls the match to the first visible row.
                    lboxMachineClass.SelectedIndex = j;
                    lboxMachineClass.TopIndex = j;
                    break;
                }
                j++;
            }
        }

        /// <summary>
        /// Same outcome as pressing OK.
        /// </summary>
        private void lboxMachineClass_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.lboxMachineClass.SelectedIndex < 0)
            {
                MessageBox.Show("未选定当前的机械台班，请选定当前机械台班！");
                return;
            }
            this.SelectedItem = new QDCommon.InfoPrice();
            this.SelectedItem.Name = this.lboxMachineClass.SelectedItem.ToString();
            this.SelectedItem.Bm = "机械台班";
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private ListBox lboxMachineClass;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;

        /// <summary>
        /// Wires the double-click handler to the list and SelectJxtbFrm_Shown to Shown. Enter and
        /// Esc map to OK and Cancel through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.lboxMachineClass = new ListBox();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lboxMachineClass
            // 
            this.lboxMachineClass.FormattingEnabled = true;
            this.lboxMachineClass.ItemHeight = 12;
            this.lboxMachineClass.Location = new Point(12, 12);
            this.lboxMachineClass.Name = "lboxMachineClass";
            this.lboxMachineClass.Size = new Size(360, 268);
            this.lboxMachineClass.TabIndex = 0;
            this.lboxMachineClass.MouseDoubleClick += new MouseEventHandler(this.lboxMachineClass_MouseDoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(216, 292);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(297, 292);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // SelectJxtbFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 327);
            this.Controls.Add(this.lboxMachineClass);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectJxtbFrm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择机械台班";
            this.Shown += new EventHandler(this.SelectJxtbFrm_Shown);
            this.ResumeLayout(false);
        }
    }
}
