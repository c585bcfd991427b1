/*
 * Lists the problems found in a project, one grid row each, with a button for problems that offer
 * a mend. CheckProject finds the kinds of problem by reflection. These are the listed names in
 * DocumentError's own assembly and any non-abstract DocumentError type in other loaded,
 * non-dynamic assemblies. Each kind's public static CheckAndCrate(CheckArg) is called, and every
 * non-null result is kept. Fill rebuilds the rows with each problem in the row Tag. Running a mend
 * marks the document dirty when it succeeds and then checks the project again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class 问题分析窗体 : Form
    {
        /// <summary>
        /// Used to check the project again and to set the document's dirty flags after a mend.
        /// </summary>
        private IDocumentWorkspace _workSpace;
        /// <summary>
        /// A private list copied by Fill and replaced on every Fill, so callers see the latest
        /// check.
        /// </summary>
        private IEnumerable<DocumentError> _documentErrors;
        private IContainer components;
        private DataGridView dataGridView1;
        private Panel panelBottom;
        private Button btnClose;
        private CheckBox checkBoxAll;
        private DataGridViewCheckBoxColumn colCheck;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewButtonColumn colOperate;
        private Button btnCheck;

        /// <summary>
        /// The problems found in the workspace's project, one a row (name, kind, description and
        /// an operation button where the problem offers its mend).
        /// </summary>
        public 问题分析窗体(IDocumentWorkspace workSpace, IEnumerable<DocumentError> documentErrors)
        {
            _workSpace = workSpace;
            // Must come before Fill, which writes rows into dataGridView1.
            InitializeComponent();
            Fill(documentErrors);
        }

        /// <summary>
        /// The problems shown.
        /// </summary>
        public IEnumerable<DocumentError> DocumentErrors
        {
            get { return _documentErrors; }
        }

        /// <summary>
        /// The kinds of problem of the program (问题分析.Actions), by name: those built are found.
        /// </summary>
        private static readonly string[] ProgramKinds = { "HeavySetDeError", "HeavySetQdError", "FileAdjustmentError", "TemplatesError", "QdStandardError", "InfoProceFileError" };

        /// <summary>
        /// Finds the problems of the project: each kind of problem (a DocumentError with a static
        /// CheckAndCrate(CheckArg): the program's own, and those of a loaded plug-in) looks at it and
        /// gives the problem it finds, or none.
        /// </summary>
        public static List<DocumentError> CheckProject(IDocumentWorkspace workSpace)
        {
            // Kinds keep their order: the listed names first, then the other assemblies in load
            // order. This order becomes the row order.
            var kinds = new List<Type>();
            System.Reflection.Assembly program = typeof(DocumentError).Assembly;
            foreach (string name in ProgramKinds)
            {
                // Assembly.GetType returns null for a name that is not found, so a missing kind is
                // skipped. Other DocumentError types in this assembly are never looked at.
                Type kind = program.GetType(typeof(DocumentError).Namespace + "." + name);
                if (kind != null)
                    kinds.Add(kind);
            }
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // GetTypes is not supported on dynamic assemblies. Skipping the program assembly
                // keeps the listed kinds from being added twice.
                if (assembly == program || assembly.IsDynamic)
                    continue;
                try
                {
                    kinds.AddRange(assembly.GetTypes().Where(type => !type.IsAbstract && typeof(DocumentError).IsAssignableFrom(type)));
                }
                catch (Exception)
                {
                    // An assembly whose types can't all be loaded here holds no kind of problem.
                }
            }
            var errors = new List<DocumentError>();
            // One CheckArg is shared by every kind.
            var arg = new CheckArg { Workspace = workSpace, Document = workSpace.Document };
            foreach (Type type in kinds)
            {
                // Only an exact public static CheckAndCrate(CheckArg) matches; other kinds are
                // skipped. An exception thrown inside it comes out of Invoke as a
                // TargetInvocationException.
                var checkAndCreate = type.GetMethod("CheckAndCrate", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static, null, new[] { typeof(CheckArg) }, null);
                if (checkAndCreate == null)
                    continue;
                // A result that is not a DocumentError counts as no problem.
                var error = checkAndCreate.Invoke(null, new object[] { arg }) as DocumentError;
                if (error == null)
                    continue;
                // Each found problem is given the arg's document and workspace, replacing whatever
                // CheckAndCrate set.
                error.Document = arg.Document;
                error.Workspace = arg.Workspace;
                errors.Add(error);
            }
            return errors;
        }

        private void Fill(IEnumerable<DocumentError> documentErrors)
        {
            // A null argument gives an empty list, so the grid is cleared and the title reports no
            // problem.
            _documentErrors = documentErrors == null ? new List<DocumentError>() : new List<DocumentError>(documentErrors);
            dataGridView1.Rows.Clear();
            foreach (DocumentError error in _documentErrors)
            {
                // Cells follow the column order: tick, name, kind, description, button text. With
                // ShowSetButton true and SetContent null the button reads "处理"; with ShowSetButton
                // false it is empty.
                int row = dataGridView1.Rows.Add(error.IsSelect, error.ItemName, error.ErrType.ToString(), error.ErrorContent, error.ShowSetButton ? (error.SetContent ?? "处理") : "");
                // The click handlers read the problem back from the Tag.
                dataGridView1.Rows[row].Tag = error;
            }
            // AllowUserToAddRows is false, so there is no new-row line and the count equals the
            // problems; 3 gives "问题分析：发现 3 个问题".
            int count = dataGridView1.Rows.Count;
            Text = count == 0 ? "问题分析：没有发现问题" : "问题分析：发现 " + count + " 个问题";
        }

        /// <summary>
        /// 工程检查
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            // The project is looked at again and the rows show what is found now.
            Fill(CheckProject(_workSpace));
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row, which has no problem in its Tag.
            if (e.RowIndex < 0)
                return;
            DocumentError error = (DocumentError)dataGridView1.Rows[e.RowIndex].Tag;
            // A click on the operation cell of a row without a button does nothing.
            if (e.ColumnIndex == colOperate.Index && error.ShowSetButton)
            {
                // The problem's own mend, after which the project is looked at again.
                if (error.Operation())
                {
                    // Both flags are set only when the mend reports success; the project is
                    // checked again either way.
                    _workSpace.Document.DirtyFlags.DocDataChanged = true;
                    _workSpace.Document.DirtyFlags.Dirty = true;
                }
                // Rows are rebuilt from the new problem objects, so the ticks shown come from
                // those objects' IsSelect.
                Fill(CheckProject(_workSpace));
            }
            else if (e.ColumnIndex == colCheck.Index)
            {
                // The model is toggled first, then the cell is written, so the shown tick matches
                // IsSelect.
                error.IsSelect = !error.IsSelect;
                dataGridView1.Rows[e.RowIndex].Cells[colCheck.Index].Value = error.IsSelect;
            }
        }

        private void checkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                ((DocumentError)row.Tag).IsSelect = checkBoxAll.Checked;
                // Model and cell are set together so the grid and IsSelect agree for every row.
                row.Cells[colCheck.Index].Value = checkBoxAll.Checked;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// panelBottom is added after the grid, so it docks first at the bottom and the grid fills
        /// the rest. The close button returns Cancel and is also the form's CancelButton, so Esc
        /// closes the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.colCheck = new DataGridViewCheckBoxColumn { Name = "colCheck", HeaderText = "选择", Width = 40 };
            this.colName = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = "名称", Width = 160, ReadOnly = true };
            this.colType = new DataGridViewTextBoxColumn { Name = "colType", HeaderText = "类型", Width = 50, ReadOnly = true };
            this.colDescription = new DataGridViewTextBoxColumn { Name = "colDescription", HeaderText = "说明", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, ReadOnly = true };
            this.colOperate = new DataGridViewButtonColumn { Name = "colOperate", HeaderText = "操作", Width = 80 };
            this.dataGridView1 = new DataGridView { Name = "dataGridView1", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.colCheck, this.colName, this.colType, this.colDescription, this.colOperate });
            this.checkBoxAll = new CheckBox { Name = "checkBoxAll", Text = "全选", Location = new System.Drawing.Point(10, 12), AutoSize = true };
            this.btnCheck = new Button { Name = "btnCheck", Text = "重新检查", Location = new System.Drawing.Point(420, 8) };
            this.btnClose = new Button { Name = "btnClose", Text = "关闭", Location = new System.Drawing.Point(505, 8), DialogResult = DialogResult.Cancel };
            this.panelBottom = new Panel { Name = "panelBottom", Dock = DockStyle.Bottom, Height = 40 };
            this.panelBottom.Controls.Add(this.checkBoxAll);
            this.panelBottom.Controls.Add(this.btnCheck);
            this.panelBottom.Controls.Add(this.btnClose);
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.checkBoxAll.CheckedChanged += new EventHandler(this.checkBoxAll_CheckedChanged);
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panelBottom);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(600, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "问题分析窗体";
        }
    }
}
