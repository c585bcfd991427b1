/*
 * Fills a grid from the active catalog's Var text on Load and writes the rows back as text on OK.
 * Var is split on CR, LF and ';', and each part is cut at its first '='. A part with no '='
 * becomes a name with an empty value, and a value may itself contain '='. Saving rejoins the named
 * rows as "name=value" with CRLF, so "a=1;b" loads as the rows (a, 1) and (b, empty) and is saved
 * as "a=1\r\nb=".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// 工程量计算变量表: the calculation variables of the unit whose bill item the dialog is opened on
    /// (the workspace's active catalog, GcCatalog.Var, one "name=value" a line), one row each, to read
    /// and edit; OK keeps the rows that have a name as the unit's variables, Cancel changes nothing.
    /// </summary>
    public class FrmZaLiangDialog : Form
    {
        public DataGridView gridVars;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colValue;
        public Button btnOK;
        private Button btnCancel;

        public FrmZaLiangDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The workspace of the bill view the dialog is opened from.
        /// </summary>
        public IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// The bill item the dialog is opened on.
        /// </summary>
        public XmItem Data { get; set; }

        private GcCatalog Catalog
        {
            // Read again on every use, so Load and OK both act on whichever catalog is active at
            // that moment.
            get { return Workspace == null ? null : Workspace.ActiveCatalog; }
        }

        private void InitializeComponent()
        {
            this.gridVars = new DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colValue = new DataGridViewTextBoxColumn();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridVars)).BeginInit();
            this.SuspendLayout();
            this.colName.HeaderText = "变量";
            this.colName.Name = "colName";
            this.colValue.HeaderText = "值";
            this.colValue.Name = "colValue";
            this.gridVars.Columns.AddRange(new DataGridViewColumn[] { this.colName, this.colValue });
            this.gridVars.Location = new System.Drawing.Point(12, 12);
            this.gridVars.Name = "gridVars";
            this.gridVars.Size = new System.Drawing.Size(360, 220);
            this.gridVars.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnOK.Text = "确定";
            this.btnOK.Name = "btnOK";
            this.btnOK.Location = new System.Drawing.Point(216, 242);
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "取消";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(297, 242);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 277);
            this.Controls.Add(this.gridVars);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmZaLiangDialog";
            this.Text = "工程量计算变量表";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.FrmZaLiangDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridVars)).EndInit();
            this.ResumeLayout(false);
        }

        private void FrmZaLiangDialog_Load(object sender, EventArgs e)
        {
            if (Data != null)
                this.Text = "工程量计算变量表 - " + Data.MC;
            // Clearing first keeps a repeated Load from adding the rows twice.
            gridVars.Rows.Clear();
            string vars = Catalog == null ? null : Catalog.Var;
            // Empty parts are dropped, so ";;" or blank lines add no rows; with no catalog the
            // grid stays empty.
            foreach (string line in (vars ?? "").Split(new[] { '\r', '\n', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = line.IndexOf('=');
                if (eq < 0)
                    gridVars.Rows.Add(line.Trim(), "");
                else
                    gridVars.Rows.Add(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // EndEdit commits the cell still being edited; without it the last typed value would
            // be lost.
            gridVars.EndEdit();
            // With no active catalog nothing is saved, but the dialog still closes with OK.
            if (Catalog != null)
            {
                var lines = new List<string>();
                foreach (DataGridViewRow row in gridVars.Rows)
                {
                    // The grid's blank row for adding entries is skipped.
                    if (row.IsNewRow) continue;
                    // Convert.ToString turns an empty cell into "", so Trim is safe and an empty
                    // value is saved as "name=".
                    string name = Convert.ToString(row.Cells[0].Value).Trim();
                    if (name.Length == 0) continue;
                    lines.Add(name + "=" + Convert.ToString(row.Cells[1].Value).Trim());
                }
                // Var is replaced as a whole; a grid without named rows clears it to an empty
                // string.
                Catalog.Var = string.Join("\r\n", lines);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
