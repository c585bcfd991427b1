/*
 * Lets the user choose, in two checkbox pairs, whether bill lists and the sub-item lists nested
 * under bills are ordered by input or by code, then applies and saves that choice. A caller sets
 * ActiveCatalog, calls Init so the boxes match the QDSortMethod and DESortMethod values in
 * Global.OtherSetting, and shows the form. Confirming runs a recursive sort over each catalog that
 * ActiveCatalog enumerates and writes both settings back; cancelling only closes. The
 * CheckedChanged handlers keep exactly one box of each pair checked, which the sort branches and
 * the saved values rely on.
 */
namespace RaldaZa.QD2013.基础单价.右键菜单窗体
{
    using RaldaZa.QD2013.Model;
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.XtraEditors;
    using System;
    using System.Linq;
    using System.Windows.Forms;
    /// <summary>
    /// Sorts bill items and their sub-items by input order or by code, and stores the choice in
    /// configuration.
    /// </summary>
    public class QdSortForm : Form
    {
        /// <summary>
        /// Backing field of ActiveCatalog; while it is null, confirming sorts nothing but still
        /// saves both settings.
        /// </summary>
        private RaldaZa.QD2013.Model.GcCatalog antq;
        private RaldaZa.QD2013.Model.XmListType antp;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkcsxm;
        private System.Windows.Forms.CheckBox chkDeBhSort;
        private System.Windows.Forms.CheckBox chkDeInputSort;
        private System.Windows.Forms.CheckBox chkfbfx;
        private System.Windows.Forms.CheckBox chklxxm;
        private System.Windows.Forms.CheckBox chkQdBhSort;
        private System.Windows.Forms.CheckBox chkQdInputSort;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        public QdSortForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// The catalogs' bill lists follow the bill checkboxes, the sub-item lists under bills the
        /// sub-item checkboxes; each pair is also stored (QDSortMethod, DESortMethod).
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Assigned null first so the lambda body can call itself through this variable.
            Action<XmList, bool> funDeSort = null;
            funDeSort = (qdList, isDe) =>
            {
                // isDe is false only for a catalog's own list, which follows the bill pair; every
                // nested list follows the sub-item pair. Because the pairs are kept opposite,
                // exactly one of the two branches runs.
                if (isDe ? this.chkDeInputSort.Checked : this.chkQdInputSort.Checked)
                {
                    qdList.SortByInput();
                }
                else if (isDe ? this.chkDeBhSort.Checked : this.chkQdBhSort.Checked)
                {
                    qdList.SortByBh();
                }
                // Recurses only into items of type QD. Other items keep the order they get from
                // their parent list's sort.
                foreach (var item in qdList.Where(x => x.IsQd))
                {
                    // Passing true here means lists at every depth below a bill use the sub-item
                    // setting, whatever the bill pair says.
                    funDeSort(item.XmItems, true);
                }
            };
            if (this.ActiveCatalog != null)
            {
                // Each catalog enumerated from ActiveCatalog starts its own pass at its top-level
                // XmItems with the bill setting.
                this.ActiveCatalog.EnumAsParallel().ForEach(catalog =>
                {
                    // Only the first item's Rationlist of each catalog is sorted. First throws
                    // when a catalog has no items.
                    var xmList = catalog.XmItems;
                    funDeSort(xmList, false);
                });
            }
            // Stored as "0" for input order and "1" for code. Init reads the same values back.
            if (this.chkQdInputSort.Checked)
            {
                // Settings are written after sorting, even when ActiveCatalog was null; since one
                // box per pair is checked, each key gets exactly one write.
                Global.OtherSetting["QDSortMethod"] = (0).ToString();
            }
            if (this.chkQdBhSort.Checked)
            {
                Global.OtherSetting["QDSortMethod"] = (1).ToString();
            }
            if (this.chkDeInputSort.Checked)
            {
                Global.OtherSetting["DESortMethod"] = (0).ToString();
            }
            if (this.chkDeBhSort.Checked)
            {
                Global.OtherSetting["DESortMethod"] = (1).ToString();
            }
            this.Close();
        }
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Each pair stays mutually exclusive. The setter fires CheckedChanged only on a real
        /// change, so the round trip stops after one step.
        /// </summary>
        private void chkDeBhSort_CheckedChanged(object sender, EventArgs e)
        {
            this.chkDeInputSort.Checked = !this.chkDeBhSort.Checked;
        }
        private void chkDeInputSort_CheckedChanged(object sender, EventArgs e)
        {
            this.chkDeBhSort.Checked = !this.chkDeInputSort.Checked;
        }
        private void chkQdBhSort_CheckedChanged(object sender, EventArgs e)
        {
            this.chkQdInputSort.Checked = !this.chkQdBhSort.Checked;
        }
        private void chkQdInputSort_CheckedChanged(object sender, EventArgs e)
        {
            this.chkQdBhSort.Checked = !this.chkQdInputSort.Checked;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Missing or unknown stored values leave the designer defaults, with input order checked
        /// in both groups.
        /// </summary>
        public void Init()
        {
            // Example for "1": clearing chkQdInputSort fires its handler, which already checks
            // chkQdBhSort, so the following assignment changes nothing.
            if (Global.OtherSetting["QDSortMethod"] == "0")
            {
                this.chkQdInputSort.Checked = true;
                this.chkQdBhSort.Checked = false;
            }
            else if (Global.OtherSetting["QDSortMethod"] == "1")
            {
                this.chkQdInputSort.Checked = false;
                this.chkQdBhSort.Checked = true;
            }
            if (Global.OtherSetting["DESortMethod"] == "0")
            {
                this.chkDeInputSort.Checked = true;
                this.chkDeBhSort.Checked = false;
            }
            else if (Global.OtherSetting["DESortMethod"] == "1")
            {
                this.chkDeInputSort.Checked = false;
                this.chkDeBhSort.Checked = true;
            }
        }
        /// <summary>
        /// Both input-order boxes are set Checked before their CheckedChanged handlers are
        /// attached, so building the form raises no pair updates and starts with input order in
        /// both groups.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QdSortForm));
            this.chkQdInputSort = new System.Windows.Forms.CheckBox();
            this.chkDeInputSort = new System.Windows.Forms.CheckBox();
            this.chkQdBhSort = new System.Windows.Forms.CheckBox();
            this.chkDeBhSort = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chklxxm = new System.Windows.Forms.CheckBox();
            this.chkcsxm = new System.Windows.Forms.CheckBox();
            this.chkfbfx = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkQdInputSort
            // 
            this.chkQdInputSort.AutoSize = true;
            this.chkQdInputSort.Checked = true;
            this.chkQdInputSort.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQdInputSort.Location = new System.Drawing.Point(7, 27);
            this.chkQdInputSort.Name = "chkQdInputSort";
            this.chkQdInputSort.Size = new System.Drawing.Size(120, 16);
            this.chkQdInputSort.TabIndex = 0;
            this.chkQdInputSort.Text = "按输入顺序排序(&Q)";
            this.chkQdInputSort.UseVisualStyleBackColor = true;
            this.chkQdInputSort.CheckedChanged += new System.EventHandler(this.chkQdInputSort_CheckedChanged);
            // 
            // chkDeInputSort
            // 
            this.chkDeInputSort.AutoSize = true;
            this.chkDeInputSort.Checked = true;
            this.chkDeInputSort.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDeInputSort.Location = new System.Drawing.Point(7, 27);
            this.chkDeInputSort.Name = "chkDeInputSort";
            this.chkDeInputSort.Size = new System.Drawing.Size(120, 16);
            this.chkDeInputSort.TabIndex = 1;
            this.chkDeInputSort.Text = "按输入顺序排序(&W)";
            this.chkDeInputSort.UseVisualStyleBackColor = true;
            this.chkDeInputSort.CheckedChanged += new System.EventHandler(this.chkDeInputSort_CheckedChanged);
            // 
            // chkQdBhSort
            // 
            this.chkQdBhSort.AutoSize = true;
            this.chkQdBhSort.Location = new System.Drawing.Point(7, 49);
            this.chkQdBhSort.Name = "chkQdBhSort";
            this.chkQdBhSort.Size = new System.Drawing.Size(108, 16);
            this.chkQdBhSort.TabIndex = 2;
            this.chkQdBhSort.Text = "按清单编号排序";
            this.chkQdBhSort.UseVisualStyleBackColor = true;
            this.chkQdBhSort.CheckedChanged += new System.EventHandler(this.chkQdBhSort_CheckedChanged);
            // 
            // chkDeBhSort
            // 
            this.chkDeBhSort.AutoSize = true;
            this.chkDeBhSort.Location = new System.Drawing.Point(7, 49);
            this.chkDeBhSort.Name = "chkDeBhSort";
            this.chkDeBhSort.Size = new System.Drawing.Size(108, 16);
            this.chkDeBhSort.TabIndex = 3;
            this.chkDeBhSort.Text = "按定额编号排序";
            this.chkDeBhSort.UseVisualStyleBackColor = true;
            this.chkDeBhSort.CheckedChanged += new System.EventHandler(this.chkDeBhSort_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(67, 159);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "确定(&O)";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(143, 159);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(70, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "取消(&C)";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkQdInputSort);
            this.groupBox1.Controls.Add(this.chkQdBhSort);
            this.groupBox1.Location = new System.Drawing.Point(5, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox1.Size = new System.Drawing.Size(207, 70);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "工程量清单";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkDeInputSort);
            this.groupBox2.Controls.Add(this.chkDeBhSort);
            this.groupBox2.Location = new System.Drawing.Point(5, 82);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox2.Size = new System.Drawing.Size(207, 70);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "子目";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkfbfx);
            this.groupBox3.Controls.Add(this.chklxxm);
            this.groupBox3.Controls.Add(this.chkcsxm);
            this.groupBox3.Location = new System.Drawing.Point(5, 158);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox3.Size = new System.Drawing.Size(207, 70);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "项目";
            // 
            // chklxxm
            // 
            this.chklxxm.AutoSize = true;
            this.chklxxm.Checked = true;
            this.chklxxm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chklxxm.Location = new System.Drawing.Point(7, 27);
            this.chklxxm.Name = "chklxxm";
            this.chklxxm.Size = new System.Drawing.Size(120, 16);
            this.chklxxm.TabIndex = 1;
            this.chklxxm.Text = "按输入顺序排序(&W)";
            this.chklxxm.UseVisualStyleBackColor = true;
            // 
            // chkcsxm
            // 
            this.chkcsxm.AutoSize = true;
            this.chkcsxm.Checked = true;
            this.chkcsxm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkcsxm.Location = new System.Drawing.Point(7, 27);
            this.chkcsxm.Name = "chkcsxm";
            this.chkcsxm.Size = new System.Drawing.Size(120, 16);
            this.chkcsxm.TabIndex = 1;
            this.chkcsxm.Text = "按输入顺序排序(&W)";
            this.chkcsxm.UseVisualStyleBackColor = true;
            // 
            // chkfbfx
            // 
            this.chkfbfx.AutoSize = true;
            this.chkfbfx.Checked = true;
            this.chkfbfx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkfbfx.Location = new System.Drawing.Point(7, 27);
            this.chkfbfx.Name = "chkfbfx";
            this.chkfbfx.Size = new System.Drawing.Size(120, 16);
            this.chkfbfx.TabIndex = 1;
            this.chkfbfx.Text = "按输入顺序排序(&W)";
            this.chkfbfx.UseVisualStyleBackColor = true;
            // 
            // QdSortForm
            // 
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(216, 189);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "QdSortForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "排序";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Root catalog set by the caller before confirming; button1_Click enumerates the catalogs
        /// to sort from it with EnumAsParallel.
        /// </summary>
        public GcCatalog ActiveCatalog
        {
            get
            {
                return this.antq;
            }
            set
            {
                this.antq = value;
            }
        }
        public XmListType XmListType
        {
            get
            {
                return this.antp;
            }
            set
            {
                this.antp = value;
            }
        }
    }
}
