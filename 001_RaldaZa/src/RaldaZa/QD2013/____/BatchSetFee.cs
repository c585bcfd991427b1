using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// 批量设置取费
    /// </summary>
    public class BatchSetFee : Form
    {
        /// <summary>
        /// Private auto-property that sits next to the documentWorkspace field. The two are
        /// separate storage, so setting one leaves the other unchanged.
        /// </summary>
        private IDocumentWorkspace DocumentWorkspace
        {
            get;
            set;
        }

        private IDocumentWorkspace documentWorkspace;
        private FeeItemViewModel feeItemViewModel;
        private PopupContainerEdit popupContainerEdit;
        /// <summary>
        /// Centers text both ways. It is readonly and built once per form, so shared draw calls can
        /// reuse it without reallocating.
        /// </summary>
        private readonly StringFormat centerFormat = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };
        /// <summary>
        /// Centers horizontally only. The vertical alignment keeps the StringFormat default of near
        /// (top).
        /// </summary>
        private readonly StringFormat horizontalCenterFormat = new StringFormat
        {
            Alignment = StringAlignment.Center
        };
        private System.ComponentModel.IContainer components = null;
        private PanelControl panelControl1;
        private CheckEdit checkEdit1;
        private CheckEdit checkEdit2;
        private CheckEdit checkEdit3;
        private CheckEdit checkEdit4;
        private CheckEdit checkEdit5;
        private CheckEdit checkEdit6;
        private PanelControl panelControl2;
        /// <summary>
        /// Public tree list of batch fee settings. Outside code depends on this field name.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList tlBatchConfigs;
        private TreeListColumn column1;
        private TreeListColumn column2;
        private TreeListColumn column3;
        private Panel panel1;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private TreeListBand band1;
        private TreeListBand band2;
        private TreeListBand band3;
        private Button button6;
        private Button button7;

    }
}
