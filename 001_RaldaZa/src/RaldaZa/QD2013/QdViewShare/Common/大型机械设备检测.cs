/*
 * Shows the large machines of an XmItem in a drop-down and, for the one chosen, fills seven label
 * and textbox pairs with the key and value pairs InspectionHelper returns for it. The caller
 * assigns XmItem and then calls CombineFormInit. Confirming calls DoAction, which writes three of
 * the boxes back onto the chosen HLItem, and then closes the dialog with OK.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.CombineForm;
using RaldaZa.QD2013.QDBusiness.CheckElementBusiness;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QdViewShare.Common
{
	public partial class 大型机械设备检测 : Form, ICombineInterface
	{
		/// <summary>
		/// Large machinery inspection step hosted by the combined wizard. Its seven label and
		/// textbox pairs show the fields of one equipment entry.
		/// </summary>
		private string _actionName;
		/// <summary>
		/// Created in CombineFormInit; the selection handler uses it, so no selection can be
		/// handled before that call.
		/// </summary>
		private InspectionHelper _inspectionHelper;
		private IContainer components;
		private ComboBox cboEquipment;
		private Label lblEquipment;
		private Panel panelDetail;
		private Label lblField1;
		private Label lblField2;
		private Label lblField3;
		private Label lblField4;
		private Label lblField5;
		private Label lblField6;
		private Label lblField7;
		private TextBox txtField1;
		private TextBox txtField2;
		private TextBox txtField3;
		private TextBox txtField4;
		private TextBox txtField5;
		private TextBox txtField6;
		private TextBox txtField7;
		private Button btnConfirm;
		private Button btnCancel;

		/// <summary>
		/// The single XmItem this dialog inspects. It is null until the caller assigns it.
		/// </summary>
		public XmItem XmItem
		{
			// NoInlining keeps the accessor as its own call.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set;
		}

		public string ActionName
		{
			get { return _actionName; }
			set { _actionName = value; }
		}

		public 大型机械设备检测()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lists the item's large machines; choosing one shows its fields.
		/// </summary>
		public void CombineFormInit()
		{
			// The helper must exist before the list is filled, because setting SelectedIndex below
			// fires the selection handler, which calls it.
			_inspectionHelper = new InspectionHelper();
			cboEquipment.Items.Clear();
			foreach (HLItem machine in _inspectionHelper.GetEquipments(XmItem))
			{
				cboEquipment.Items.Add(machine);
			}
			// Each item shows its MC property as its text in the list.
			cboEquipment.DisplayMember = "MC";
			// With no machines nothing is selected, and the fields keep whatever text they held
			// before.
			if (cboEquipment.Items.Count > 0)
				cboEquipment.SelectedIndex = 0;
		}

		/// <summary>
		/// Gives the chosen machine the name, specification and unit edited in its fields.
		/// </summary>
		public void DoAction()
		{
			HLItem machine = cboEquipment.SelectedItem as HLItem;
			if (machine == null)
				return;
			// The second, third and fourth boxes map to MC, GG and DW; the other four boxes are
			// shown but not written back.
			machine.MC = txtField2.Text;
			machine.GG = txtField3.Text;
			machine.DW = txtField4.Text;
		}

		private void cboEquipment_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HLItem machine = cboEquipment.SelectedItem as HLItem;
			if (machine == null)
				return;
			// Fields are read by position: entry i gives label i its Key and box i its Value, so
			// the result needs at least seven entries in that order.
			var fields = _inspectionHelper.GetFields(machine);
			Label[] labels = { lblField1, lblField2, lblField3, lblField4, lblField5, lblField6, lblField7 };
			TextBox[] boxes = { txtField1, txtField2, txtField3, txtField4, txtField5, txtField6, txtField7 };
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].Text = fields[i].Key;
				boxes[i].Text = fields[i].Value;
			}
		}

		private void btnConfirm_Click(object sender, System.EventArgs e)
		{
			// DoAction runs before DialogResult is set, so the edits are already stored on the
			// machine when a modal dialog closes.
			DoAction();
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is written back, so the machine keeps its values.
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Builds the seven rows in a loop, 28 pixels apart, with each label 4 pixels lower than
		/// its box; the named fields then come from the arrays, e.g. txtField3 is boxes[2] at y 56.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.lblEquipment = new Label();
			this.cboEquipment = new ComboBox();
			this.panelDetail = new Panel();
			this.btnConfirm = new Button();
			this.btnCancel = new Button();
			this.lblEquipment.Name = "lblEquipment";
			this.lblEquipment.Text = "大型机械：";
			this.lblEquipment.AutoSize = true;
			this.lblEquipment.Location = new System.Drawing.Point(12, 15);
			this.cboEquipment.Name = "cboEquipment";
			this.cboEquipment.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboEquipment.Location = new System.Drawing.Point(90, 12);
			this.cboEquipment.Size = new System.Drawing.Size(240, 20);
			this.cboEquipment.SelectedIndexChanged += new System.EventHandler(this.cboEquipment_SelectedIndexChanged);
			this.panelDetail.Name = "panelDetail";
			this.panelDetail.Location = new System.Drawing.Point(12, 42);
			this.panelDetail.Size = new System.Drawing.Size(320, 196);
			Label[] labels = new Label[7];
			TextBox[] boxes = new TextBox[7];
			for (int i = 0; i < 7; i++)
			{
				labels[i] = new Label { Name = "lblField" + (i + 1), AutoSize = true, Location = new System.Drawing.Point(0, 4 + i * 28) };
				boxes[i] = new TextBox { Name = "txtField" + (i + 1), Location = new System.Drawing.Point(78, i * 28), Size = new System.Drawing.Size(240, 21) };
				this.panelDetail.Controls.Add(labels[i]);
				this.panelDetail.Controls.Add(boxes[i]);
			}
			this.lblField1 = labels[0]; this.lblField2 = labels[1]; this.lblField3 = labels[2]; this.lblField4 = labels[3];
			this.lblField5 = labels[4]; this.lblField6 = labels[5]; this.lblField7 = labels[6];
			this.txtField1 = boxes[0]; this.txtField2 = boxes[1]; this.txtField3 = boxes[2]; this.txtField4 = boxes[3];
			this.txtField5 = boxes[4]; this.txtField6 = boxes[5]; this.txtField7 = boxes[6];
			this.btnConfirm.Name = "btnConfirm";
			this.btnConfirm.Text = "确定";
			this.btnConfirm.Location = new System.Drawing.Point(176, 248);
			this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "取消";
			this.btnCancel.Location = new System.Drawing.Point(257, 248);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.AcceptButton = this.btnConfirm;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 283);
			this.Controls.Add(this.lblEquipment);
			this.Controls.Add(this.cboEquipment);
			this.Controls.Add(this.panelDetail);
			this.Controls.Add(this.btnConfirm);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "大型机械设备检测";
			this.Text = "大型机械设备检测";
		}
	}
}
