using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// 特征过滤: the features of a project (工程, 专业, 清单, 造价, 建筑, 材料, 附件) and the bill rule they make;
    /// OK keeps what was entered in the fields of the same names.
    /// </summary>
    public class QDFilterForm : Form
    {
        public string gc = "";
        public string zy = "";
        public string qd = "";
        public string zj = "";
        public string jz = "";
        public string cls = "";
        public string fj = "";
        public string qdgz = "";

        /// <summary>计价地区 the features are read for (empty: any).</summary>
        private readonly string _gcszd;

        private TextBox[] _boxes;
        private Button btnOK;
        private Button btnCancel;

        public QDFilterForm() : this("")
        {
        }

        public QDFilterForm(string gcszd)
        {
            _gcszd = gcszd ?? "";
            InitializeComponent();
        }

        private static readonly string[] Captions = { "工程", "专业", "清单", "造价", "建筑", "材料", "附件", "清单规则" };

        private void InitializeComponent()
        {
            this.SuspendLayout();
            _boxes = new TextBox[Captions.Length];
            for (int i = 0; i < Captions.Length; i++)
            {
                var label = new Label { Text = Captions[i], Location = new System.Drawing.Point(12, 15 + i * 28), AutoSize = true };
                _boxes[i] = new TextBox { Name = "txt" + i, Location = new System.Drawing.Point(90, 12 + i * 28), Width = 260 };
                this.Controls.Add(label);
                this.Controls.Add(_boxes[i]);
            }
            this.btnOK = new Button { Name = "btnOK", Text = "确定", Location = new System.Drawing.Point(194, 12 + Captions.Length * 28) };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new System.Drawing.Point(275, 12 + Captions.Length * 28) };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(370, 50 + Captions.Length * 28);
            this.Name = "QDFilterForm";
            this.Text = string.IsNullOrEmpty(_gcszd) ? "特征过滤" : "特征过滤 - " + _gcszd;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            gc = _boxes[0].Text;
            zy = _boxes[1].Text;
            qd = _boxes[2].Text;
            zj = _boxes[3].Text;
            jz = _boxes[4].Text;
            cls = _boxes[5].Text;
            fj = _boxes[6].Text;
            qdgz = _boxes[7].Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 按名称检测专业: the first speciality of the specialty data (qd_zgzdsfytlx, f_type 4) whose name the
        /// project's name holds becomes the project's 专业 (zy and the model's Zy); none found, or no specialty
        /// data, leaves both as they were.
        /// </summary>
        public void SelectSpecialtyByItemName(string itemName, QDFilterGCZL gcModel)
        {
            if (string.IsNullOrEmpty(itemName))
                return;
            DataTable specialities = SpecialtyDatabase.EstablishDefaultSpecialtyData().ExecuteDataTable("select F_KindName as text from qd_zgzdsfytlx where f_type = 4 order by F_order", CommandType.Text);
            if (specialities == null)
                return;
            string name = specialities.Rows.Cast<DataRow>().Select(row => row["text"].ToString())
                .FirstOrDefault(text => text.Length > 0 && itemName.Contains(text));
            if (name == null)
                return;
            zy = name;
            if (gcModel != null)
                gcModel.Zy = name;
        }
    }
}
