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
	}
}
