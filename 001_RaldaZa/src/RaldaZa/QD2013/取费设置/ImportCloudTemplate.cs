/*
 * Lists the fee templates stored on the cloud service and lets the user pick one to import. The
 * constructor keeps the given Fxgc, builds the dialog and hooks LoadTemplates to Load, so the
 * service is queried only when the form is first shown. The list is filled by first looking up the
 * category id for "取费模板" and then asking for that category's file names. Import returns
 * DialogResult.Yes and cancel returns No; the caller then reads SelCloudModel with ExceOverType
 * and ImportTemple.
 */
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceModel;

namespace RaldaZa.QD2013.取费设置
{
    public class ImportCloudTemplate : Form
    {
        public List<IMemento> mementos;
        
        /// <summary>
        /// One header object is created with the form and reused on every request; nothing here
        /// replaces it.
        /// </summary>
        private WSUserYunService.YunSoapHeader soapHeader = new WSUserYunService.YunSoapHeader();
        /// <summary>
        /// The client of the endpoint named "WSUserYunSoap" in configuration, made when the form asks
        /// the service for its templates (constructing it throws when that entry is absent).
        /// </summary>
        private WSUserYunService.WSUserYunSoapClient yunClient;
        private System.ComponentModel.IContainer components = null;
        private ListBox listBox1;
        private Button button1;
        private Button button2;
        private Label label1;
        private PictureBox pictureBox1;

        private Fxgc currentFxgc;
        public Fxgc fxgc
        {
            get;
            set;
        }

        /// <summary>
        /// 导入云模板：列出云平台上的取费模板，选中的一个以所选方式（覆盖、追加）导入
        /// </summary>
        public ImportCloudTemplate(Fxgc fxgc)
        {
            this.fxgc = fxgc;
            this.currentFxgc = fxgc;
            this.mementos = new List<IMemento>();
            InitializeComponent();
            // Loading here rather than in the constructor means a slow or failing service call
            // happens on show, and its message can be written into label1.
            this.Load += (sender, e) => LoadTemplates();
        }

        /// <summary>
        /// 导入的方式（覆盖或追加）
        /// </summary>
        public enumImportCloudTempleType ExceOverType { get; set; }

        /// <summary>
        /// 导入的范围（整个模板或当前列表）
        /// </summary>
        public enumImportCloudTempleInfoType ImportTemple { get; set; }

        /// <summary>
        /// 选中的云模板；没有选中时为空
        /// </summary>
        public CloudTemplateModel SelCloudModel
        {
            // This is null when nothing is selected, because the as-cast turns a null SelectedItem
            // into null.
            get { return listBox1.SelectedItem as CloudTemplateModel; }
        }

        /// <summary>
        /// 云平台上的模板（按“取费模板”类别列出）；云平台没有应答时列表为空，并说明之
        /// </summary>
        private void LoadTemplates()
        {
            listBox1.Items.Clear();
            try
            {
                // The client is made on the first load and kept. If making it throws, the catch
                // reports the error and yunClient stays null, so the next load tries again.
                if (yunClient == null)
                    yunClient = new WSUserYunService.WSUserYunSoapClient("WSUserYunSoap");
                var channel = (WSUserYunService.WSUserYunSoap)yunClient;
                var classId = channel.FileClassGetID(new WSUserYunService.FileClassGetIDRequest(soapHeader, "取费模板"));
                // A null category id falls back to Guid.Empty instead of throwing, and the file
                // list is still requested with that id.
                var list = channel.FileGetList(new WSUserYunService.FileGetListRequest(soapHeader, classId.FileClassGetIDResult ?? System.Guid.Empty));
                // The service answers with one semicolon-separated string, and empty entries are
                // dropped. For example, "a;;b;" gives two templates, a and b, while a null answer
                // gives none.
                foreach (var name in (list.FileGetListResult ?? "").Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
                    listBox1.Items.Add(new CloudTemplateModel { Name = name });
                label1.Text = "云平台的取费模板";
            }
            catch (System.Exception ex)
            {
                label1.Text = "云平台没有应答：" + ex.Message;
            }
            // Import is enabled only when at least one template is listed. A failure leaves the
            // list cleared, so import stays disabled.
            button1.Enabled = listBox1.Items.Count > 0;
        }

        /// <summary>
        /// button1 maps to Yes and Enter, and button2 maps to No and Esc. button1 starts disabled
        /// until LoadTemplates finds templates.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label { Name = "label1", Dock = DockStyle.Top, Height = 24, Text = "云平台的取费模板" };
            this.pictureBox1 = new PictureBox { Name = "pictureBox1", Dock = DockStyle.Left, Width = 8 };
            this.listBox1 = new ListBox { Name = "listBox1", Dock = DockStyle.Fill, DisplayMember = "Name" };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            this.button2 = new Button { Name = "button2", Text = "取消", DialogResult = DialogResult.No };
            this.button1 = new Button { Name = "button1", Text = "导入", DialogResult = DialogResult.Yes, Enabled = false };
            buttons.Controls.Add(this.button2);
            buttons.Controls.Add(this.button1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(buttons);
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(360, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "导入云模板";
        }
    }
}
