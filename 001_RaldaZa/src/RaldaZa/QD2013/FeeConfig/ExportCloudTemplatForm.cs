/*
 * Dialog that shows a cloud template's name in an editable box and one line per fee list, with its
 * code and item count. A null model is replaced by an empty one. Upload copies the edited name
 * into Model and closes with Yes; Cancel closes with No and leaves Model untouched.
 */
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// 导出到云平台：示出要上传的取费模板（名称与其各费用列表），“上传”答 Yes，“取消”答 No。
    /// </summary>
    public class ExportCloudTemplatForm : Form
    {
        private TextBox txtName;
        private ListBox lstLists;
        private Button btnUpload;
        private Button btnCancel;

        public ExportCloudTemplatForm(Fxgc fxgc, CloudTemplateModel model)
        {
            Fxgc = fxgc;
            Model = model ?? new CloudTemplateModel();
            InitializeComponent();
            txtName.Text = Model.Name;
            foreach (FyList list in Model.FyLists)
                lstLists.Items.Add(list.费用代码 + "（" + list.Count + "项）");
        }

        public Fxgc Fxgc { get; private set; }

        /// <summary>
        /// 要上传的模板；“上传”时其名称为所填的
        /// </summary>
        public CloudTemplateModel Model { get; private set; }

        private void InitializeComponent()
        {
            var label = new Label { Text = "模板名称", Dock = DockStyle.Top, Height = 20 };
            this.txtName = new TextBox { Name = "txtName", Dock = DockStyle.Top };
            this.lstLists = new ListBox { Name = "lstLists", Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.No };
            this.btnUpload = new Button { Name = "btnUpload", Text = "上传", DialogResult = DialogResult.Yes };
            this.btnUpload.Click += (sender, e) => Model.Name = txtName.Text;
            buttons.Controls.Add(this.btnCancel);
            buttons.Controls.Add(this.btnUpload);
            this.Controls.Add(this.lstLists);
            this.Controls.Add(this.txtName);
            this.Controls.Add(label);
            this.Controls.Add(buttons);
            this.AcceptButton = this.btnUpload;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "导出到云平台";
        }
    }
}
