using RaldaZa.CommonCore;
using RaldaZa.Material;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.基础单价
{
    /// <summary>
    /// 更新资源的价格窗体
    /// </summary>
    public class UpdateDjOfZcAndSbForm : System.Windows.Forms.Form
    {
		/// <summary>
		/// Kept apart from the public HlItems auto-property, so assigning HlItems does not change
		/// this field and the two can hold different sequences.
		/// </summary>
		private IEnumerable<RaldaZa.QD2013.Model.HLItem> hlItemSource;

		/// <summary>
		/// Held as a field, so this form can reach the bill quantity form directly.
		/// </summary>
		private RaldaZa.QD2013.BillQuantity.BillQuantityForm billQuantityForm;

		/// <summary>
		/// A bool field starts as false, so the form counts as unmodified until code sets this
		/// flag.
		/// </summary>
		private bool isModified;

		/// <summary>
		/// Separate from the public Workspace auto-property, so setting Workspace does not fill
		/// this field.
		/// </summary>
		private IDocumentWorkspace documentWorkspace;

		/// <summary>
		/// Designer container for non-visual components; a field defaults to null, so it stays null
		/// unless designer code creates it.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// 树
		/// </summary>
		public RaldaZa.UIControl.cxTreeList tlMaterial;
		/// <summary>
		/// 编码
		/// </summary>
		private TreeListColumn colCode;
		/// <summary>
		/// 名称
		/// </summary>
		private TreeListColumn colName;

		/// <summary>
		/// 单价
		/// </summary>
		private TreeListColumn colPrice;

		/// <summary>
		/// 不含税单价
		/// </summary>
		private TreeListColumn colPriceExTax;

		/// <summary>
		/// 单位
		/// </summary>
		private TreeListColumn colUnit;

		/// <summary>
		/// 类型
		/// </summary>
		private TreeListColumn colType;

		/// <summary>
		/// 报价文件导入按钮
		/// </summary>
		private Button btnImportQuote;

		/// <summary>
		/// 市场价批注
		/// </summary>
		private Label lblMarketPriceNote;

		/// <summary>
		/// 市场价
		/// </summary>
		private RepositoryItemComboBox cboMarketPrice;

		/// <summary>
		/// 是否替换现材
		/// </summary>
		private CheckBox chkReplaceExisting;

		/// <summary>
		/// 定额中除人机外的补充人材机
		/// </summary>
		public IEnumerable<RaldaZa.QD2013.Model.HLItem> HlItems { get; set; }

		/// <summary>
		/// 当前工作表面
		/// </summary>
		public IDocumentWorkspace Workspace { get; set; }
    }
}
